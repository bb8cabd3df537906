using data;
using game;
using java.lang;
using main;
using Xunit;

public class ClerkTests
{
	// A new game: hall {0, -1}, kitchen {1, 2} in store slot 0, clerk 3 not hired.
	static PlayerData NewGame()
	{
		PlayerData p = PlayerData.GetInstance();
		p.initMenuSelect_ = 0;
		p.NewGame("店");
		return p;
	}

	static int MapClerkStore(int clerkId)
	{
		HumanManager hm = AppData.GetInstance().hm;
		for (int s = 0; s < hm.clerks_s.Length; s++)
		{
			for (int i = 0; i < hm.clerks_s[s].Size(); i++)
			{
				if (((Human)hm.clerks_s[s].ElementAt(i)).data_index == clerkId) return s;
			}
		}
		return -1;
	}

	[Fact]
	public void ClerkMovedIntoAnOccupiedSlotSwapsWithIt()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Store store = p.now_store[0];
		// catch the hall clerk 0 and drop it on kitchen slot 1 (clerk 2)
		p.s1_page = 0; p.s1_page2 = PlayerData.AREA_HALL; p.s1_aryIndex = 0; p.s1_clerkId = 0;
		p.Proc_clerkChange(0, PlayerData.AREA_KITCHEN, 1, 2);
		p.ClearCatchClerk();

		Assert.Equal(new int[] { 1, 0 }, store.clerk_kitchen);
		Assert.Equal(new int[] { 2, -1 }, store.clerk_hall);
		Assert.Equal(2, apdat.clerkData_[0].jobInfo_);
		Assert.Equal(1, apdat.clerkData_[2].jobInfo_);
		Assert.Equal(3, apdat.hm.clerks_s[0].Size());
		Assert.Equal(-1, p.s1_clerkId);
	}

	[Fact]
	public void StaffRoomClerkSwapsWithAStoreClerk()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Store store = p.now_store[0];
		// kitchen clerk 1 goes to the staff room, then comes back in place of clerk 2
		p.Proc_clerkStock(0, PlayerData.AREA_KITCHEN, 0, 1);
		Assert.Equal(new int[] { -1, 2 }, store.clerk_kitchen);
		Assert.Equal(-1, apdat.clerkData_[1].nowStoreIndex);
		Assert.Equal(-1, MapClerkStore(1));
		Assert.Equal(1, p.clerks_stock.Size());

		p.s1_page = -1; p.s1_page2 = PlayerData.AREA_STOCK; p.s1_aryIndex = 0; p.s1_clerkId = 1;
		p.Proc_clerkChange(0, PlayerData.AREA_KITCHEN, 1, 2);

		Assert.Equal(new int[] { -1, 1 }, store.clerk_kitchen);
		Assert.Equal(new JInteger(2), p.clerks_stock.ElementAt(0));
		Assert.Equal(1, p.clerks_stock.Size());
		Assert.Equal(0, apdat.clerkData_[1].nowStoreIndex);
		Assert.Equal(-1, apdat.clerkData_[2].nowStoreIndex);
		Assert.Equal(0, MapClerkStore(1));
		Assert.Equal(-1, MapClerkStore(2));
		// a staff-room clerk is not stored again
		p.Proc_clerkStock(-1, PlayerData.AREA_STOCK, 0, 2);
		Assert.Equal(1, p.clerks_stock.Size());
	}

	[Fact]
	public void HiredClerkIsNewAndTakesAFreeSlotOfItsPost()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		ClerkData clerk = apdat.clerkData_[3];		// a kitchen job, and the kitchen is full
		p.AddNewClerk(3);
		p.SetClerkRestroomToStore(clerk);
		Assert.True(clerk.new_);
		Assert.Equal(4, p.clerks.Size());
		Assert.Equal(new JInteger(3), p.clerks_stock.ElementAt(0));
		Assert.Equal(-1, clerk.nowStoreIndex);

		p.Proc_clerkStock(0, PlayerData.AREA_KITCHEN, 1, 2);
		p.clerks_stock.Remove(new JInteger(2));
		p.SetClerkRestroomToStore(clerk);
		Assert.Equal(new int[] { 1, 3 }, p.now_store[0].clerk_kitchen);
		Assert.Equal(0, clerk.nowStoreIndex);
		Assert.Equal(2, clerk.jobInfo_);
		Assert.Equal(0, MapClerkStore(3));
	}

	[Fact]
	public void PaydayPaysTheMonthsWorked()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		p.Proc_clerkStock(0, PlayerData.AREA_KITCHEN, 1, 2);	// clerk 2 rests: no months
		p.SetClerkWorkMonth(0);
		p.SetClerkWorkMonth(1);
		p.SetClerkWorkMonth(1);
		int total = p.GetSalaryPay();
		Assert.Equal(2 * (apdat.clerkData_[0].salary_ + apdat.clerkData_[1].salary_), total);

		apdat.save_.ints[2] = 1;
		apdat.SubMoney(total, 2);
		p.ResetClerkWorkMonthNum();
		Assert.Equal(PlayerData.START_MONEY - total, apdat.save_.lngs[0]);
		Assert.Equal(total, p.player_report[2][0][1][1]);
		Assert.Equal(2 * apdat.clerkData_[0].salary_, apdat.clerkData_[0].totalSalary_);
		Assert.Equal(0, apdat.clerkData_[0].goWorkMonthNum_);
		Assert.Equal(0, p.GetSalaryPay());
	}

	[Fact]
	public void PlanRefusedForWantOfMoneyOrStartedAndCountedDown()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		ManagePlan plan = apdat.mplan_[1];		// training, paid when decided
		apdat.save_.lngs[0] = plan.cost_ - 1;
		Assert.Equal(2, plan.DecideLeaderInstruct(0));
		Assert.Equal(-1, p.now_store[0].acting_leaderInstructId_);
		Assert.Equal(ManagePlan.STATE_OPEN, plan.state_);

		apdat.save_.lngs[0] = plan.cost_;
		Assert.Equal(1, plan.DecideLeaderInstruct(0));
		Assert.Equal(0, apdat.save_.lngs[0]);
		Assert.Equal(plan.id_, p.now_store[0].acting_leaderInstructId_);
		Assert.Equal(ManagePlan.STATE_ACTING, plan.state_);
		int ticks = 0;
		while (!plan.Update_acting()) ticks++;
		Assert.Equal(plan.term_ * 10800 / 24, ticks + 1);
		Assert.Equal(-1, p.now_store[0].acting_leaderInstructId_);
		Assert.Equal(ManagePlan.STATE_OPEN, plan.state_);
		Assert.False(plan.new_);

		// a plan whose place is chosen in its window is not charged again
		ManagePlan open = apdat.mplan_[2];
		Assert.Equal(52, open.GetSelectType());
		Assert.Equal(1, open.DecideLeaderInstruct(0));
		Assert.Equal(0, apdat.save_.lngs[0]);
		open.SetMinCost(0);
		Assert.Equal(apdat.store_[1].cost_[0], open.temp_minCost_);
	}

	[Fact]
	public void StoreFiguresFollowItsClerks()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Store store = p.now_store[0];
		ClerkData hall = apdat.clerkData_[0];
		int[] eva = (int[])hall.GetEvaParam().Clone();
		Assert.Equal(eva[ClerkData.PARAM_CHARM], store.clerkParam_[ClerkData.PARAM_CHARM]);
		Assert.Equal(1, store.carryNum_);

		// a carry skill on the hall clerk: two dishes at once
		hall.skill_equipId[2] = 22;
		p.RefreshStoreParam();
		Assert.Equal(apdat.skill_[22].value_, store.carryNum_);
		p.Proc_clerkStock(0, PlayerData.AREA_HALL, 0, 0);
		p.RefreshStoreParam();
		Assert.Equal(0, store.carryNum_);
		Assert.Equal(0, store.clerkParam_[ClerkData.PARAM_SPEED]);
	}
}
