using System.IO;
using bririlin.unity.ui;
using data;
using game;
using java.lang;
using main;
using Xunit;

public class StoreTests
{
	static PlayerData NewGame()
	{
		PlayerData p = PlayerData.GetInstance();
		p.initMenuSelect_ = 0;
		p.NewGame("テスト亭");
		return p;
	}

	[Fact]
	public void SubMoneyBooksTheExpenseInItsRowAndMonth()
	{
		PlayerData p = NewGame();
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
		PlayerData p = NewGame();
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
		PlayerData p = NewGame();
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
		PlayerData p = NewGame();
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
			PlayerData p = NewGame();
			AppData apdat = AppData.GetInstance();
			apdat.furnitureSet_[3].haveNum_ = 1;
			apdat.GetMaps()[0].setmath_node[2].BuildTable(3);
			apdat.SaveGame();
			NewGame();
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
		PlayerData p = NewGame();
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
	public void GuestRatesTheLastDishesByItsLikesAndKeepsTheBest()
	{
		NewGame();
		AppData apdat = AppData.GetInstance();
		Guest guest = apdat.guest_[1];
		Human h = new Human();
		h.data_index = guest.id_;
		int[] rate = new int[2];
		for (int m = 0; m < 2; m++)
		{
			int like = 0, value = 0;
			for (int k = 0; k < Menu.PARAM_NUM; k++)
			{
				if (guest.w_element_[k] <= 0) continue;
				like += guest.w_element_[k];
				value += guest.w_element_[k] * apdat.menu_[m].v_param_[k];
			}
			rate[m] = value / like;
		}
		Assert.NotEqual(rate[0], rate[1]);
		int best = System.Math.Max(rate[0], rate[1]);
		int worst = System.Math.Min(rate[0], rate[1]);
		int first = rate[0] == worst ? 1 : 0;		// the better dish is served first
		h.older_menu.AddElement(new int[] { first, 1 });
		PlayerData.CustomerGetStoreEva(1, h);
		Assert.Equal(best, guest.storeEva_highScore);
		h.older_menu.AddElement(new int[] { 1 - first, 1 });
		PlayerData.CustomerGetStoreEva(1, h);
		Assert.Equal(best, guest.storeEva_highScore);
		guest.storeEva_highScore = 0;
		PlayerData.CustomerGetStoreEva(2, h);
		Assert.Equal((best + worst) / 2, guest.storeEva_highScore);
	}

	[Fact]
	public void IncomeGraphShowsEachMonthsBalance()
	{
		PlayerData p = NewGame();
		p.player_income[0][0][0] = new int[] { 500000, 200000 };
		p.player_income[0][0][1] = new int[] { 100000, 400000 };
		p.SetStoreIncomeGraph(0);
		Assert.Equal(300000, p.storeIncome[0][0]);
		Assert.Equal(-300000, p.storeIncome[0][1]);
		Assert.Equal(0, p.storeIncome_min);
		Assert.Equal(300000, p.storeIncome_max);
		// a year of nothing draws no bars
		p.player_income[0][0][0] = new int[] { 0, 0 };
		p.player_income[0][0][1] = new int[] { 0, 0 };
		p.SetStoreIncomeGraph(-1);
		Assert.Equal(0, GameUtil.RateConvert(0, p.storeIncome_min, p.storeIncome_max, 0, 48));
	}

	[Fact]
	public void StoreChoiceByKeySkipsEmptySlots()
	{
		PlayerData p = NewGame();
		p.AddNewStore(2, 1, 0);
		Canvas canvas = Canvas.GetInstance();
		canvas.Press(Canvas.KEY_RIGHT);
		canvas.Latch();
		Assert.Equal(2, p.SelectMoveStoreIndex(0));
		canvas.Press(Canvas.KEY_UP);
		canvas.Latch();
		Assert.Equal(2, p.SelectMoveStoreIndexUpDown(0));
		canvas.Latch();
		Assert.Equal(0, p.SelectMoveStoreIndex(0));
	}
}
