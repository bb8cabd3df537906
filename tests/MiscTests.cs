using data;
using main;
using Xunit;

public class MiscTests
{
	static PlayerData NewGame()
	{
		PlayerData p = PlayerData.GetInstance();
		p.NewGame("食堂");
		return p;
	}

	static void StartSearch(PlayerData p, int place)
	{
		p.selectFs_index = place;
		p.selectFs_conquestIndex = AppData.GetInstance().fs_[place].GetMeterIndex();
		p.Init_fs();
	}

	[Fact]
	public void SearchStepFindsTheTreasureItsMeterReaches()
	{
		PlayerData p = NewGame();
		FoodSeach fs = AppData.GetInstance().fs_[0];
		fs.meter_ = 20;		// the first treasure (food 0) lies at 30
		StartSearch(p, 0);

		for (int i = 0; i < PlayerData.FS_STEP - 1; i++) p.Update_fs();
		Assert.Equal(0, p.fs_ary.Size());
		p.Update_fs();

		Assert.Equal(30, p.fs_meter);
		Assert.Equal(1, p.selectFs_conquestIndex);
		Assert.Equal(new[] { 1, 0 }, (int[])p.fs_ary.ElementAt(0));
		Assert.Equal(1, p.getFsItem_now[0]);
		Assert.Equal(0, p.fs_strCnt[1]);
		Assert.Equal(-1, p.fs_strCnt[0]);
		Assert.Equal(0, p.fs_end);
	}

	[Fact]
	public void SearchEndsAndItsFindsConquerThePlace()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		long money = apdat.save_.lngs[0];
		StartSearch(p, 0);

		int ticks = 0;
		while (p.fs_end != 2) { p.Update_fs(); ticks++; }
		Assert.Equal(PlayerData.FS_STEP * (PlayerData.FS_STEP_NUM + 1), ticks);
		Assert.True(p.fs_strCnt[0] < 0 && p.fs_strCnt[1] < 0);
		Assert.Equal(p.fs_ary.Size(), p.getFsItem_now[0] + p.getFsItem_now[1]);

		p.End_fs();
		// all three treasures of place 0 (foods 0 and 4, menu 3) were on its 100 meter
		Assert.True(apdat.food_[0].haveNum_ >= 1 && apdat.food_[0].new_);
		Assert.Equal(Food.STATE_FINDED, apdat.food_[4].state_);
		Assert.True(apdat.menu_[3].haveNum_ >= 1);
		Assert.Equal(money + p.getFsItem_now[2], apdat.save_.lngs[0]);
		Assert.Equal(p.getFsItem_now[2], p.player_report[4][0][0][0]);
		Assert.Equal(-1, apdat.fs_[0].GetMeterLength());
		// conquering opens the first closed place
		Assert.Equal(1, apdat.fs_[2].state_);
		Assert.True(apdat.fs_[2].new_);
		Assert.Equal(0, apdat.fs_[3].state_);
	}
	[Fact]
	public void ChangAnStoriesUnlockAndRaiseTheDishOnce()
	{
		NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[AppData.effortMenuList[19]];
		menu.state_ = 1;
		apdat.CheckChangAnXing();
		Assert.Equal(1, apdat.save_.ints[18 + 19]);
		Assert.Equal(0, apdat.save_.ints[38 + 19]);

		int taste = menu.menu_taste_, charm = menu.menu_charm_;
		menu.devel_num_ = 1;
		apdat.CheckChangAnXing();
		apdat.CheckChangAnXing();
		Assert.Equal(1, apdat.save_.ints[38 + 19]);
		Assert.Equal(taste * 11 / 10, menu.menu_taste_);
		Assert.Equal(charm * 11 / 10, menu.menu_charm_);
	}
	[Fact]
	public void ShopSellsOneWhileStockAndMoneyLast()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		int[] item = (int[])p.pumpkin_sellItem.ElementAt(0);
		Food food = apdat.food_[item[0]];
		int stock = item[1];

		apdat.save_.lngs[0] = food.price_ - 1;
		Assert.Equal(2, p.BuyPumpkin(0));
		Assert.Equal(stock, item[1]);
		Assert.Equal(0, food.haveNum_);
		Assert.Equal(food.price_ - 1, apdat.save_.lngs[0]);

		apdat.save_.lngs[0] = food.price_;
		Assert.Equal(0, p.BuyPumpkin(0));
		Assert.Equal(0L, apdat.save_.lngs[0]);
		Assert.Equal(stock - 1, item[1]);
		Assert.Equal(1, food.haveNum_);
		Assert.True(food.state_ == Food.STATE_FINDED && food.new_);
		Assert.Equal(food.price_, p.player_report[4][0][0][1]);

		apdat.save_.lngs[0] = 1000000;
		item[1] = 0;
		Assert.Equal(1, p.BuyPumpkin(0));
		Assert.Equal(1, food.haveNum_);
	}
}
