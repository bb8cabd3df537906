using System.IO;
using bririlin.unity.ui;
using bririlin.unity.form;
using data;
using form;
using game;
using java.lang;
using main;
using Xunit;

public class StoreTests
{
	[Fact]
	public void SubMoneyBooksTheExpenseInItsRowAndMonth()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		apdat.save_.ints[2] = 5;
		apdat.SubMoney(300000, 3);
		apdat.SubMoney(50000, 3);
		apdat.SubMoney(20000, 0);
		Assert.Equal(PlayerData.START_MONEY - 370000, apdat.save_.lngs[0]);
		Assert.Equal(350000, p.player_report[3][0][5][1]);
		Assert.Equal(20000, p.player_report[0][0][5][1]);
		Assert.Equal(0, p.player_report[3][0][4][1]);
		Assert.Equal(0, p.player_report[3][0][5][0]);
	}

	[Fact]
	public void BuildingATableTakesOneFromStock()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		FurnitureSet fs = apdat.furnitureSet_[1];
		fs.haveNum_ = 2;
		SetMath spot = apdat.GetMaps()[0].setmath_node[1];
		spot.BuildTable(fs.id_);
		Assert.Same(fs, spot.furniture_set);
		Assert.Equal(1, fs.haveNum_);
	}

	[Fact]
	public void OpeningAStoreFillsItsSlot()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		p.AddNewStore(1, 4, apdat.store_[4].extend_num);
		Assert.Same(apdat.store_[4], p.now_store[1]);
		Assert.Equal(2, p.nowStoreNum);
		Assert.Equal(apdat.store_[4].capa_hallNum_[1], p.now_store[1].clerk_hall.Length);
		// an extended site has the spots of its extension, all empty
		apdat.ChangeMap(1);
		Assert.Equal(1, apdat.GetNowStoreIndex());
		Map map = apdat.GetMaps()[1];
		Assert.Equal(6, map.setmath_node.Length);
		Assert.All(map.setmath_node, s => Assert.Null(s.furniture_set));
	}

	[Fact]
	public void MovingAStoreCarriesWhatFitsAndStocksTheRest()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		Store from = p.now_store[0];
		p.ExtendStore(0);
		p.ExtendStore(0);
		Assert.Equal(8, apdat.GetMaps()[0].setmath_node.Length);
		from.clerk_hall[4] = 5;
		from.menu_set[11] = 7;
		apdat.furnitureSet_[2].haveNum_ = 1;
		apdat.GetMaps()[0].setmath_node[7].BuildTable(2);
		apdat.furnitureSet_[0].haveNum_ = 1;
		apdat.GetMaps()[0].setmath_node[0].BuildTable(0);
		int menuHave = apdat.menu_[7].haveNum_;

		p.MoveStore(0, 5);		// extend 1: 5 of the 8 hall slots fit 3, 12 menus fit 9, 8 spots fit 6
		Store to = p.now_store[0];
		Assert.Same(apdat.store_[5], to);
		Assert.Equal(new int[] { 0, -1, -1 }, to.clerk_hall);
		Assert.Equal(new int[] { 1, 2, -1 }, to.clerk_kitchen);
		Assert.NotEqual(-1, p.clerks_stock.IndexOf(new JInteger(5)));
		Assert.Equal(-1, apdat.clerkData_[5].nowStoreIndex);
		Assert.Equal(menuHave + 1, apdat.menu_[7].haveNum_);
		Map map = apdat.GetMaps()[0];
		Assert.Equal(6, map.setmath_node.Length);
		Assert.Same(apdat.furnitureSet_[0], map.setmath_node[0].furniture_set);
		Assert.Equal(1, apdat.furnitureSet_[2].haveNum_);
		// the old site is left empty
		Assert.All(from.clerk_hall, c => Assert.Equal(Store.SLOT_NONE, c));
		Assert.All(from.menu_set, m => Assert.Equal(Menu.EMPTY_SLOT, m));
	}

	[Fact]
	public void TablesAreKeptBySaveAndLoad()
	{
		string saved = UnityEngine.Application.persistentDataPath;
		string dir = Path.Combine(Path.GetTempPath(), "restaurant-store-" + System.Guid.NewGuid());
		UnityEngine.Application.persistentDataPath = dir;
		try
		{
			PlayerData p = Play.NewGameState();
			AppData apdat = AppData.GetInstance();
			apdat.furnitureSet_[3].haveNum_ = 1;
			apdat.GetMaps()[0].setmath_node[2].BuildTable(3);
			apdat.SaveGame();
			Play.NewGameState();
			Assert.Null(apdat.GetMaps()[0].setmath_node[2].furniture_set);
			apdat.LoadGame();
			Assert.Same(apdat.furnitureSet_[3], apdat.GetMaps()[0].setmath_node[2].furniture_set);
			Assert.Equal(0, apdat.furnitureSet_[3].haveNum_);
		}
		finally
		{
			UnityEngine.Application.persistentDataPath = saved;
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void PopularityComesFromTheAreaTablesAndStyles()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		Store.SetPopularEvaFromSubForm(0);
		// the first store: 4 spots, none used, styles 0 (layouts 0, 3, 6): 42 hearts at most
		int styles = apdat.layout_[0].popular_[3] + apdat.layout_[3].popular_[3] + apdat.layout_[6].popular_[3];
		Assert.Equal(p.now_store[0].population_[3], Store.generation_eva[3][0]);
		Assert.Equal(styles * 100 / 42, Store.generation_eva[3][1]);
		apdat.furnitureSet_[9].haveNum_ = 1;
		apdat.GetMaps()[0].setmath_node[3].BuildTable(9);
		p.SetHumanAppearData(0);
		Assert.Equal((styles + apdat.furnitureSet_[9].popular_[3]) * 100 / 42, Store.generation_eva[3][1]);
		// the more popular, the more of a generation's 8 guests may come
		int eva = Store.generation_eva[3][0] + Store.generation_eva[3][1];
		int come = 0;
		for (int i = 0; i < p.appear_guest[0].Size(); i++)
		{
			if (apdat.guest_[((JInteger)p.appear_guest[0].ElementAt(i)).IntValue()].generation_ == 3) come++;
		}
		Assert.Equal((eva * 8 + 99) / 100, come);
	}

	[Fact]
	public void DaysTradeShowsInTheStoreInfoTheGuestsScoresAndTheMonthsReport()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.PlaceTables();
		AppData apdat = AppData.GetInstance();
		PlayerData p = PlayerData.GetInstance();
		long money = apdat.save_.lngs[0];
		Play.Days(7);
		int sales = p.player_income[0][0][0][0];
		int visitors = p.player_restComeNum[0][0];
		Assert.True(visitors > 0);
		Assert.Equal(money + sales, apdat.save_.lngs[0]);

		// the day's customer on the game screen, with the score given to the dish served
		Guest guest = apdat.guest_[((Human)apdat.hm.GetHumans_s(0).ElementAt(0)).data_index];
		Assert.True(guest.storeEva_highScore > 0);
		Play.Touch(0x1D0000);
		Assert.Contains("タッチすると追跡します", Play.Screen());
		Assert.Contains("お店に点をつけるなら " + guest.storeEva_highScore + "点…。", Play.Screen());
		Play.Do("key SOFT2;frames 3");

		// store info: the year's and the month's sales
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20004);		// 情報を見る
		Play.Touch(0x20000);		// 店舗情報
		// in Chinese its first page gives back the font sizes it takes (mended: it kept one each frame)
		int size = FormManager.GetInstance().GetGraphics().GetFont().GetSize();
		try
		{
			bririlin.unity.util.Language.SetLanguageCode("zh-CN");
			Play.Do("frames 2");
			Assert.Equal(size, FormManager.GetInstance().GetGraphics().GetFont().GetSize());
		}
		finally { bririlin.unity.util.Language.SetLanguageCode("ja-JP"); }
		Play.Do("key SELECT;frames 3");
		Assert.Contains(AppData.CommaSeparate(sales) + "円", Play.Screen());
		Play.Do("key SOFT2;frames 3");
		// 客層一覧: the day's customers are guests already received (64); the one seen is listed as come
		for (int i = 0; i < apdat.hm.GetHumans_s(0).Size(); i++)
		{
			Assert.NotEqual(0, apdat.guest_[((Human)apdat.hm.GetHumans_s(0).ElementAt(i)).data_index].state_);
		}
		Play.GuestInfo(guest);
		Assert.Contains("お客さん情報", Play.Screen());
		Assert.Contains(guest.name_, Play.Screen());
		Play.Do("key SOFT2;frames 3");
		Play.Do("key SOFT2;frames 3;key SOFT1;frames 3");
		Play.Touch(0x20004);
		Play.Touch(0x20001);		// 周辺地域: the first store's area
		Assert.Contains("周辺地域 1/6", Play.Screen());
		Assert.Contains("1号店", Play.Screen());
		Play.Do("key SOFT2;frames 3");

		// at the month's end, the dishes' cost before the report
		Assert.True(Play.Days(30, SubForm.TYPE_STORE_REPORT));
		int cost = 0;
		foreach (int id in p.now_store[0].menu_set) if (id != Menu.EMPTY_SLOT) cost += apdat.menu_[id].GetMenuCost();
		Assert.Equal(cost, p.player_income[0][0][0][1]);
		Play.Do("frames 30");
		Assert.Contains(AppData.CommaSeparate(p.player_restComeNum[0][0]) + "人", Play.Screen());
	}

	[Fact]
	public void VisitorsAreTheReceivedGuestsInTurnAndNoneWithoutTableStaffOrDish()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		Store store = p.now_store[0];
		var received = new System.Collections.Generic.HashSet<int> { p.ComeNewGuest() };
		p.OpenStores(0);
		Assert.Equal(0, p.player_restComeNum[0][0]);		// no table
		apdat.furnitureSet_[2].haveNum_++;
		apdat.GetMaps()[0].setmath_node[3].BuildTable(2);	// 家族席, 4 seats
		p.OpenStores(0);
		Assert.Equal(PlayerData.GUEST_VISIT, p.player_restComeNum[0][0]);	// the one guest received, twice
		// 13 received guests for 12 seats a day: the next day goes on where this one stopped, so each comes
		for (int i = 1; i < 13; i++) received.Add(p.ComeNewGuest());
		var seen = new System.Collections.Generic.HashSet<int>();
		for (int day = 0; day < 2; day++)
		{
			p.OpenStores(0);
			Assert.Equal(4 * PlayerData.TABLE_TURN, apdat.hm.GetHumans_s(0).Size());
			for (int i = 0; i < apdat.hm.GetHumans_s(0).Size(); i++) seen.Add(((Human)apdat.hm.GetHumans_s(0).ElementAt(i)).data_index);
		}
		Assert.Equal(received, seen);
		int came = p.player_restComeNum[0][0];
		int[][] staff = { store.clerk_hall, store.clerk_kitchen };
		foreach (int[] slots in staff)						// no one in the hall, no one in the kitchen
		{
			int[] was = (int[])slots.Clone();
			System.Array.Fill(slots, Store.SLOT_NONE);
			p.OpenStores(0);
			Assert.Equal(came, p.player_restComeNum[0][0]);
			was.CopyTo(slots, 0);
		}
		for (int i = 0; i < store.menu_set.Length; i++) Menu.RemoveMenuSet(store, i);
		p.OpenStores(0);
		Assert.Equal(came, p.player_restComeNum[0][0]);
		Assert.Equal(0, apdat.hm.GetHumans_s(0).Size());
	}

	static FormBase Top()
	{
		return FormManager.GetInstance().GetTopForm();
	}

	// Closes the windows one by one as the player does, until the game screen (or a window of
	// that type) is on top.
	static void CloseWindows(int type = -1)
	{
		for (int i = 0; i < 20 && !(Top() is GameForm) && (Top() as SubForm)?.type_ != type; i++) Play.Do("key SELECT;frames 30");
	}

	[Fact]
	public void StoreInfoPagesThroughTheStoresAndTheGraphLeadsToTheStore()
	{
		// a second store, from the takings of the first
		Play.Start();
		Play.NewGame("さくら亭");
		Play.PlaceTables();
		AppData apdat = AppData.GetInstance();
		for (int d = 0; d < 720 && apdat.save_.lngs[0] < apdat.store_[1].cost_[0]; d++) Play.Days(1);
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20001);		// 酒肆经营
		Play.Touch(0x20000);		// 経営計画
		Play.Do("key SELECT;frames 3");		// 新店舗の出店
		Play.Do("key RIGHT;frames 3;key SELECT;frames 3;key SELECT;frames 3");		// 駅前: はい
		Assert.True(Play.Days(4, SubForm.TYPE_STORE_NEWOPEN));
		Assert.True(Play.Days(1, SubForm.TYPE_CLERK_MANAGER));		// its clerks first
		Play.Do("key SOFT2;frames 3;key SELECT;frames 3");		// 終了: はい
		Assert.True(Play.Days(1, SubForm.TYPE_MENU_SET));		// then its menu
		Play.Do("key SOFT2;frames 3");
		Play.Days(0);
		Assert.Equal(apdat.store_[1], PlayerData.GetInstance().now_store[1]);
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20004);		// 情報を見る
		Play.Touch(0x20000);		// 店舗情報
		Assert.Contains("店舗情報 1/3", Play.Screen());
		Assert.Contains("さくら亭 全店舗", Play.Screen());
		Play.Do("key RIGHT;frames 3;key RIGHT;frames 3");
		Assert.Contains("2号店 駅前", Play.Screen());
		Assert.Contains("お客さんの人気", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Contains("タッチで2号店へ移動", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.IsType<GameForm>(Top());
		Assert.Equal(1, AppData.GetInstance().GetNowStoreIndex());
		// the store switch goes on to the next store
		Play.Do("key SOFT2;frames 3;key RIGHT;frames 3;key SELECT;frames 3");
		Assert.IsType<GameForm>(Top());
		Assert.Equal(0, AppData.GetInstance().GetNowStoreIndex());
	}

	[Fact]
	public void GuestWhoMayComeIsReceivedAndShownInTheCustomerList()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		Assert.True(Play.Days(GameForm.MONTH_DAY, SubForm.TYPE_GET_GUEST));
		Play.Do("frames 30");
		Assert.Contains("元気な子供さんが", Play.Screen());
		Assert.Equal(1, apdat.guest_[0].state_);
		CloseWindows();
		Play.GuestInfo(apdat.guest_[0]);
		Assert.Contains("お客さん情報", Play.Screen());
		Assert.Contains("元気な子供", Play.Screen());
		Play.Do("key SOFT2;frames 3");
		Assert.Equal(SubForm.TYPE_GUEST_INFOALL, ((SubForm)Top()).type_);
	}

	[Fact]
	public void TableSpotTakesATableAndASwapKeepsTheOldOneInStock()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		SetMath spot = apdat.GetMaps()[0].setmath_node[0];
		FurnitureSet wood = apdat.furnitureSet_[0];
		// an empty spot opens the table change; a tap on the chosen row buys and places it
		Play.Touch(0x1B0000);
		Assert.Contains("ﾃｰﾌﾞﾙ入れ替え", Play.Screen());
		Play.Touch(0x20000);
		Assert.Same(wood, spot.furniture_set);
		Assert.Equal(0, wood.haveNum_);
		Assert.Equal(PlayerData.START_MONEY - wood.cost_, apdat.save_.lngs[0]);
		CloseWindows();
		// the spot's table info, then another table in its place
		Play.Touch(0x1B0000);
		Assert.Contains("タッチで入れ替えができます", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Play.Touch(0x20001);
		Play.Touch(0x20001);
		FurnitureSet other = apdat.furnitureSet_[4];
		Assert.Same(other, spot.furniture_set);
		Assert.Equal(1, wood.haveNum_);
		Assert.Equal(PlayerData.START_MONEY - wood.cost_ - other.cost_, apdat.save_.lngs[0]);
	}

	[Fact]
	public void MonthEndReportShowsTheMonthThatEndedAndTheYearStartsAnew()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		PlayerData p = PlayerData.GetInstance();
		// the first month's end: its report, then a table not had yet is received
		Assert.True(Play.Days(GameForm.MONTH_DAY, SubForm.TYPE_GET_TABLE));
		Play.Do("frames 30");
		Assert.Contains("木のテーブル を手に入れました", Play.Screen());
		Assert.Equal(1, apdat.furnitureSet_[0].haveNum_);
		// December: the first table offered bought (50,000円) and placed
		for (int d = 0; d < 400 && apdat.save_.ints[2] < GameForm.YEAR_MONTH - 1; d++) Play.Days(1);
		Play.Touch(0x1B0000);
		Play.Do("key SOFT1;frames 5;key SELECT;frames 5;key SELECT;frames 5");		// 購入: はい
		CloseWindows();
		Assert.True(Play.Days(GameForm.MONTH_DAY, SubForm.TYPE_PAYSALARY));
		CloseWindows(SubForm.TYPE_STORE_REPORT);
		Assert.Equal(SubForm.TYPE_STORE_REPORT, ((SubForm)Top()).type_);
		string screen = Play.Screen();
		Assert.Contains("1年目 12月30日", screen);
		Assert.Contains("5万", screen);			// the table
		Assert.Contains(p.player_report[2][0][11][1] / 10000 + "万", screen);			// the salaries
		CloseWindows();
		Assert.Contains("2年目 1月1日", Play.Screen());
		Assert.Equal(50000, p.player_report[0][1][11][1]);
		Assert.Equal(0, p.player_report[0][0][11][1]);
	}

	[Fact]
	public void PlansOfferANewStoreWhileASlotIsFreeAnExtensionWhileOneIsLeftAndTheElderToATable()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		PlayerData p = PlayerData.GetInstance();
		// 御老公の招待 only to a store with a table
		string elder = System.Array.Find(apdat.mplan_, m => m.task_ == 10).name_;
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20001);		// 酒肆经营
		Play.Touch(0x20000);		// 経営計画
		string rows = "";
		for (int i = 0; i < apdat.mplan_.Length; i++, Play.Do("key RIGHT;frames 2")) rows += Play.Screen();		// each row in turn
		Assert.Contains("店の改装", rows);
		Assert.DoesNotContain(elder, rows);
		Play.Do("key SOFT2;frames 3");
		CloseWindows();
		Play.PlaceTables();
		// 新店舗の出店 (row 0) at 駅前 and 住宅街, then 店の増築 (row 3 with no slot free) of the first store
		// twice, each when the first store's takings have paid for it (years of play)
		int[] costs = { apdat.store_[1].cost_[0], apdat.store_[2].cost_[0], apdat.store_[0].cost_[1], apdat.store_[0].cost_[2] };
		int step = 0;
		foreach (int[] plan in new[] { new[] { 0, 1 }, new[] { 0, 2 }, new[] { 3, 0 }, new[] { 3, 0 } })
		{
			for (int d = 0; d < 720 && apdat.save_.lngs[0] < costs[step]; d++) Play.Days(10);
			step++;
			Play.Do("key SOFT1;frames 5");
			Play.Touch(0x20001);		// 酒肆经营
			Play.Touch(0x20000);		// 酒肆事件: 経営計画
			for (int i = 0; i < plan[0]; i++) Play.Do("key RIGHT;frames 2");
			Play.Do("key SELECT;frames 3");
			for (int i = 0; i < plan[1]; i++) Play.Do("key RIGHT;frames 30");
			Play.Do("key SELECT;frames 5");
			// the plan's days, its window and the talks after it (the first new store's staff and menus left as they are)
			for (int i = 0; i < 60 && !(Top() is GameForm && p.now_store[0].acting_leaderInstructId_ == -1); i++)
			{
				int type = (Top() as SubForm)?.type_ ?? -1;
				Play.Do(type == SubForm.TYPE_CLERK_MANAGER || type == SubForm.TYPE_MENU_SET ? "key SOFT2;frames 30" : "key SELECT;frames 30");
			}
		}
		Assert.Equal(new[] { apdat.store_[0], apdat.store_[1], apdat.store_[2] }, p.now_store);
		Assert.Equal(2, p.now_store[0].extend_num);
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20001);
		Play.Touch(0x20000);
		Assert.Contains(elder, Play.Screen());
		Assert.DoesNotContain("新店舗の出店", Play.Screen());
		Assert.DoesNotContain("店の増築", Play.Screen());
	}
}
