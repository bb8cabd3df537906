using bririlin.unity.ui;
using bririlin.unity.util;
using data;
using form;
using game;
using java.lang;
using main;
using Xunit;

public class ClerkTests
{
	// A new game (Play.NewGameState): hall {0, -1}, kitchen {1, 2} in store slot 0, clerk 3 not hired.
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
		PlayerData p = Play.NewGameState();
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
		PlayerData p = Play.NewGameState();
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
		PlayerData p = Play.NewGameState();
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
	public void PaydayCountsNoMonthInTheStaffRoomAndEachMonthOnce()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		p.Proc_clerkStock(0, PlayerData.AREA_KITCHEN, 1, 2);	// clerk 2 rests: no months
		p.SetClerkWorkMonth(0);
		p.SetClerkWorkMonth(1);
		p.SetClerkWorkMonth(1);
		Assert.Equal(2 * (apdat.clerkData_[0].salary_ + apdat.clerkData_[1].salary_), p.GetSalaryPay());
	}

	[Fact]
	public void PlanRefusedForWantOfMoneyOrStartedAndCountedDown()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		ManagePlan plan = apdat.mplan_[5];		// the scout, paid when decided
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
		while (!plan.Update_acting() && ticks < 1000000) ticks++;
		Assert.Equal(plan.term_ * 10800 / 24, ticks + 1);
		Assert.Equal(-1, p.now_store[0].acting_leaderInstructId_);
		Assert.Equal(ManagePlan.STATE_OPEN, plan.state_);
		Assert.False(plan.new_);

		// a plan whose place is chosen in its window is not charged again
		ManagePlan open = apdat.mplan_[0];
		Assert.Equal(52, open.GetSelectType());
		Assert.Equal(1, open.DecideLeaderInstruct(0));
		Assert.Equal(0, apdat.save_.lngs[0]);
		open.SetMinCost(0);
		Assert.Equal(apdat.store_[1].cost_[0], open.temp_minCost_);
	}

	[Fact]
	public void StoreFiguresFollowItsClerks()
	{
		PlayerData p = Play.NewGameState();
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

	[Fact]
	public void HiddenJobIsFoundWhenAClerkMeetsItsConditions()
	{
		Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		ClerkData c = apdat.clerkData_[1];
		Job shef = apdat.job_[Job.JOB_SHEF];		// needs cook (3) at Lv3
		Job.SetPossibleJobChange(c);
		Assert.Equal(0, shef.state_);
		c.SetJob(3);
		for (int i = 0; i < 5 && c.job_lv_[3] < 3; i++) c.AddJobExp(c.job_.exp_lv_[c.job_lv_[3]]);		// cook Lv3 by work
		Job.SetPossibleJobChange(c);
		Assert.Equal(1, shef.state_);
		Assert.False(Job.Ch5ShefMaster(c));
		DataTests.Master(c, Job.JOB_SHEF);
		Assert.True(Job.Ch5ShefMaster(c));
	}

	// ---- the jobs through the player loop ----

	static int TopType()
	{
		SubForm sf = FormManager.GetInstance().GetTopForm() as SubForm;
		return sf == null ? -1 : sf.type_;
	}

	// A new game, then the staff manager from the main menu (its first talk read).
	static PlayerData OpenManager()
	{
		Play.Start();
		Play.NewGame("店");
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20002);			// 店員編成
		Play.Do("key SELECT;frames 5;key SELECT;frames 5");
		return PlayerData.GetInstance();
	}

	[Fact]
	public void ManagerSendsAClerkToTheStaffRoomAndPlacesHerInAnEmptySlot()
	{
		PlayerData p = OpenManager();
		Store store = p.now_store[0];
		Assert.Contains("店員ﾏﾈｰｼﾞｬｰ", Play.Screen());
		// SELECT on the store's row only enters it (mended: it caught the first clerk too)
		Play.Do("key SELECT;frames 3");
		Assert.DoesNotContain("入れ替え", Play.Screen());
		Play.Do("key DOWN;frames 3;key SELECT;frames 3");
		Assert.Contains("控室へ", Play.Screen());
		// and in English (mended: its last row took back a font size never pushed)
		try
		{
			Language.SetLanguageCode("en-US");
			Play.Do("frames 2");
			Assert.Contains("控室へ", Play.Screen());
		}
		finally { Language.SetLanguageCode("ja-JP"); }
		Play.Do("key DOWN;frames 2;key DOWN;frames 2;key SELECT;frames 30");
		Assert.Contains("店員を控室に移しました。", Play.Screen());
		Assert.Equal(new int[] { -1, -1 }, store.clerk_hall);
		Assert.Equal(new JInteger(0), p.clerks_stock.ElementAt(0));

		// a tap on the empty hall slot 2 (mended: a tap on a slot only moved the cursor there):
		// the staff room's clerk is assigned there
		Play.Do("key SELECT;frames 3");
		Play.Touch(0x1000C9);
		Assert.Contains("さくら", Play.Screen());
		Assert.Contains("配属する", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Equal(new int[] { -1, 0 }, store.clerk_hall);
		Assert.Equal(0, p.clerks_stock.Size());
		Assert.Equal(0, AppData.GetInstance().clerkData_[0].nowStoreIndex);
		Assert.Equal(0, MapClerkStore(0));
	}

	[Fact]
	public void StaffListShowsAClerksInfoWithTheMonthsWorked()
	{
		Play.Start();
		Play.NewGame("店");
		Play.Days(2 * GameForm.MONTH_DAY);		// two months worked
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20004);			// 情報を見る
		Play.Touch(0x20004);			// 店員一覧
		Assert.Contains("店員一覧 1/4", Play.Screen());
		Play.Do("key LEFT;frames 3");
		Assert.Contains("店員一覧 4/4", Play.Screen());
		Play.Touch(0x20001);			// たけし
		Assert.Equal(SubForm.TYPE_CLERK_INFO_FROM_ALL, TopType());
		string[] lines = Play.Screen().Split('\n');
		Assert.Contains("たけし", lines);
		// 今期 2 勤務 (mended: LT("", n) gave an empty text)
		Assert.Equal("2", lines[System.Array.IndexOf(lines, "今期") + 1]);
	}

	[Fact]
	public void ClerkWhoMastersHerJobAtWorkIsVisitedChangesJobAndSetsALearnedSkill()
	{
		Play.Start();
		Play.NewGame("店");
		Play.PlaceTables();
		ClerkData clerk = AppData.GetInstance().clerkData_[0];
		Assert.True(Play.Days(360, SubForm.TYPE_JOB_MASTER));
		Assert.Equal(Job.LV_MAX, clerk.job_lv_[0]);
		Play.Do("frames 60");
		Assert.Contains("転職長がさくらさんに会いに来まし", Play.Screen());
		Play.Do("key SELECT;frames 3;key SELECT;frames 30");		// 転職する
		Assert.Contains("現在担当　ホール", Play.Screen());
		Play.Do("key SELECT;frames 3;key RIGHT;frames 3");
		Assert.Contains("ウェイター", Play.Screen());
		Assert.Contains("タッチで職業を決定", Play.Screen());
		Play.Do("key SELECT;frames 110");
		Assert.Contains("がんばるぞ", Play.Screen());
		Assert.Equal(2, clerk.job_.id_);
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;key SELECT;frames 3");
		Assert.Equal(SubForm.TYPE_JOB_CHANGE_SETSKILL, TopType());

		// the second slot takes a skill learned in the hall job
		Play.Do("key RIGHT;frames 3;key SELECT;frames 3");
		Assert.Contains("さくらさんが習得したｽｷﾙ", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Equal(AppData.GetInstance().job_[0].learn_skillId[2], clerk.skill_equipId[1]);
	}

	[Fact]
	public void PaydayAtTheYearsEndPaysTheMonthsWorked()
	{
		Play.Start();
		Play.NewGame("店");
		Play.PlaceTables();
		AppData apdat = AppData.GetInstance();
		PlayerData p = PlayerData.GetInstance();
		Assert.True(Play.Days(400, SubForm.TYPE_PAYSALARY));
		// each clerk of the store worked the year's months
		Store store = p.now_store[0];
		int total = 0;
		foreach (int[] slots in new[] { store.clerk_hall, store.clerk_kitchen })
		{
			foreach (int id in slots) if (id != Store.SLOT_NONE) total += GameForm.YEAR_MONTH * apdat.clerkData_[id].salary_;
		}
		Assert.Contains("1年目 給料支払い", Play.Screen());
		Assert.Contains(AppData.CommaSeparate(total) + "円", Play.Screen());

		long money = apdat.save_.lngs[0];
		Play.Do("key RIGHT;frames 2;key SELECT;frames 3");		// 詳細
		Assert.Contains("今期勤務", Play.Screen());
		Play.Do("key SOFT2;frames 3;key LEFT;frames 2;key SELECT;frames 30");
		Assert.Equal(money - total, apdat.save_.lngs[0]);
		Assert.Equal(total, p.player_report[2][0][GameForm.YEAR_MONTH - 1][1]);
		Assert.Equal(0, p.GetSalaryPay());
		Assert.Equal(GameForm.YEAR_MONTH * apdat.clerkData_[0].salary_, apdat.clerkData_[0].totalSalary_);
		Assert.Contains("店員のみんなにお", Play.Screen());		// 給料を支払いました。
	}

	// The plans of the first store (the talk that a plan was decided read).
	static void OpenPlans()
	{
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20001);			// 酒肆经营
		Play.Touch(0x20000);			// 酒肆事件: 経営計画
	}

	[Fact]
	public void JobOfferPlanEndsInHiringAnApplicant()
	{
		Play.Start();
		Play.NewGame("店");
		PlayerData p = PlayerData.GetInstance();
		OpenPlans();
		for (int i = 0; i < 3; i++) Play.Do("key RIGHT;frames 2");
		Assert.Contains("求人募集", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Equal(3, p.now_store[0].acting_leaderInstructId_);
		Play.Do("key SELECT;frames 3;key SELECT;frames 3");
		// a day later: the applicants, after the talks of the first day
		for (int i = 0; i < 12 && TopType() != SubForm.TYPE_CLERK_JOBOFFER; i++) Play.Do("key SELECT;frames 40");
		Assert.Contains("求人募集 1/", Play.Screen());
		Assert.Contains("タッチで採用する", Play.Screen());
		Play.Do("key SELECT;frames 3");
		string dialog = Play.Screen();
		Play.Do("key SELECT;frames 3");
		Assert.Equal(4, p.clerks.Size());
		ClerkData clerk = AppData.GetInstance().clerkData_[((JInteger)p.clerks.ElementAt(3)).IntValue()];
		Assert.Contains(clerk.name_ + "さんを", dialog);
		Assert.Equal(ClerkData.STATE_FINDED, clerk.state_);
		Assert.Equal(-1, p.now_store[0].acting_leaderInstructId_);
		Assert.Equal(PlayerData.START_MONEY, AppData.GetInstance().save_.lngs[0]);
	}

	[Fact]
	public void ScoutExplainsItsMatchFirst()
	{
		Play.Start();
		Play.NewGame("店");
		AppData apdat = AppData.GetInstance();
		OpenPlans();
		for (int i = 0; i < 5; i++) Play.Do("key RIGHT;frames 2");
		Assert.Contains("スカウト", Play.Screen());
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;key SELECT;frames 3");
		Assert.Equal(PlayerData.START_MONEY - apdat.mplan_[5].cost_, apdat.save_.lngs[0]);
		for (int i = 0; i < 12 && TopType() != SubForm.TYPE_CLERK_JOBOFFER; i++) Play.Do("key SELECT;frames 40");
		Assert.Contains("しょうた", Play.Screen());
		// mended: the match came before the talk that explains it
		Play.Do("key SELECT;frames 60");
		Assert.Contains("腕前を見せる必要があります", Play.Screen());
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;key SELECT;frames 3");
		Assert.Contains("スカウト勝負", Play.Screen());
	}
}
