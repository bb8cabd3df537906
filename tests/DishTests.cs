using bririlin.unity.ui;
using data;
using form;
using main;
using Xunit;

public class DishTests : System.IDisposable
{
	// A new game (Japanese dishes), with menu 0 肉じゃが as the base and clerk 1 as the chef.
	static PlayerData NewGame()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		PlayerData.menuDev_selectMenu = apdat.menu_[0];
		PlayerData.menuDev_selectClerk = apdat.clerkData_[1];
		return p;
	}

	// Runs the research tick by tick until it is finished; returns the number of steps.
	static int Research(PlayerData p)
	{
		int steps = 0;
		AppData.GetInstance().save_.ints[3] = 0;
		while (PlayerData.study_state == StudyState.ING && steps < 1000000)
		{
			p.Update_developMenu();
			steps++;
		}
		return steps;
	}

	[Fact]
	public void ExpectedResultFromDishFoodsAndChef()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];
		ClerkData chef = PlayerData.menuDev_selectClerk;
		chef.disp_v[ClerkData.PARAM_COOK] = 100;
		chef.disp_v[ClerkData.PARAM_STUDY] = 10;

		// だいこん: 2 stars, match 3 "良い" (+4); 牛肉: 1 star, match 0 "最悪" (-1)
		Menu.CreateFinishMenu(menu, p.mdev_expect, apdat.food_[7], apdat.food_[10]);

		Assert.Equal(15000 + 8000 - 2000 + 100 * 20, p.mdev_expect.menu_taste_);
		Assert.Equal(10000 + 4000 - 1000 + 10 * 100, p.mdev_expect.menu_charm_);
		Assert.Equal(30, p.mdev_expect.v_param_[0]);	// health by the vegetable
		Assert.Equal(30, p.mdev_expect.v_param_[5]);	// volume down by the meat
		Assert.Equal(39, p.mdev_expect.v_param_[7]);	// charisma by both
		Assert.Equal(800 * 137 / 100, p.mdev_expect.GetMenuPrice());
		// the base dish is untouched
		Assert.Equal(15000, menu.menu_taste_);
		Assert.Equal(10, menu.v_param_[0]);
	}

	[Fact]
	public void RecipeFoundForItsMenuAndFoodsInAnyOrder()
	{
		NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];

		Assert.Same(apdat.recipe_[1], Recipe.GetNewRecipe(menu, apdat.food_[10], apdat.food_[9]));
		Assert.Same(apdat.recipe_[0], Recipe.GetNewRecipe(menu, null, apdat.food_[2]));
		// one food short, or another base menu
		Assert.Null(Recipe.GetNewRecipe(menu, apdat.food_[9], null));
		Assert.Null(Recipe.GetNewRecipe(apdat.menu_[1], apdat.food_[2], null));
	}

	[Fact]
	public void DishInASlotLeavesTheStockAndComesBack()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Store store = p.now_store[0];
		int slot = store.menu_set.Length - 1;
		Menu a = apdat.menu_[10];
		Menu b = apdat.menu_[11];
		a.haveNum_ = 2;
		b.haveNum_ = 1;

		Menu.SetMenuSet(store, slot, a);
		Assert.Equal(a.id_, store.menu_set[slot]);
		Assert.Equal(1, a.haveNum_);

		// a dish put over another sends that one back to the stock
		Menu.SetMenuSet(store, slot, b);
		Assert.Equal(b.id_, store.menu_set[slot]);
		Assert.Equal(2, a.haveNum_);
		Assert.Equal(0, b.haveNum_);

		Menu.RemoveMenuSet(store, slot);
		Assert.Equal(Menu.EMPTY_SLOT, store.menu_set[slot]);
		Assert.Equal(1, b.haveNum_);
		Menu.RemoveMenuSet(store, slot);
		Assert.Equal(1, b.haveNum_);
	}

	[Fact]
	public void DevelopmentResultIsFixedAtTheStart()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];
		ClerkData chef = PlayerData.menuDev_selectClerk;
		chef.disp_v[ClerkData.PARAM_COOK] = 100;
		chef.disp_v[ClerkData.PARAM_STUDY] = 10;
		Food food = apdat.food_[4];		// トマト, match 4 "最高"
		PlayerData.menuDev_selectFood[0] = food;
		PlayerData.menuDev_selectFood[1] = null;

		p.Start_developMenu(menu, food, null);
		Assert.Equal(15000 + 6000 + 2000, p.study_pt_taste);
		chef.disp_v[ClerkData.PARAM_COOK] = 900;	// the chef improved meanwhile
		Research(p);
		Assert.Null(p.Finish_developMenu());

		// the result window 37 shows and applies: the one of the start
		Menu.CookStart_setValue(menu, PlayerData.develFinsh_menu, food, null);
		Assert.Equal(p.study_pt_taste, PlayerData.develFinsh_menu.menu_taste_);
	}

	[Fact]
	public void StrengtheningFollowsTheMatch()
	{
		NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];

		// match 1 "いまいち" changes nothing
		Menu.CreateFinishMenuStren(menu, PlayerData.menu_stren, apdat.food_[3]);
		Assert.Equal(menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice());

		// match 0 "最悪" lowers the dish, and applying it takes the taste too
		Menu.CreateFinishMenuStren(menu, PlayerData.menu_stren, apdat.food_[1]);
		Menu.MstrenEnd_setValue(PlayerData.menu_stren, menu, true, apdat.food_[1]);
		Assert.Equal(13000, menu.menu_taste_);
		Assert.Equal(9000, menu.menu_charm_);
		Assert.Equal(5, menu.v_param_[0]);
	}

	[Fact]
	public void NewMarksClearedOnlyAfterAListWasSeen()
	{
		PlayerData p = NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];
		menu.new_ = true;

		p.ChMenuAndFoodNewMark();
		Assert.True(menu.new_);

		p.flg_seeMenuSelectWindow = true;
		p.ChMenuAndFoodNewMark();
		Assert.False(menu.new_);
		Assert.False(p.flg_seeMenuSelectWindow);
	}

	[Fact]
	public void ServingADishRaisesTheClerksExpToALevel()
	{
		NewGame();
		AppData apdat = AppData.GetInstance();
		Menu menu = apdat.menu_[0];
		menu.v_param_[1] = 100;		// brains: the dish gives EXP
		ClerkData clerk = apdat.clerkData_[0];
		int job = clerk.job_.id_;
		int lv = clerk.job_lv_[job];
		clerk.job_exp_[job] = clerk.job_.exp_lv_[lv] - 1;

		Menu.MenuProvide_setValue(menu, clerk);

		// (taste 15 + rank 1 x 5) / 10 = 2
		Assert.Equal(new int[] { 0, clerk.id_, 2 }, Menu.MENUPROVIDE_UPPARAM);
		Assert.Equal(lv + 1, clerk.job_lv_[job]);
		Assert.Equal(1, clerk.job_exp_[job]);
	}

	// ---- played through the player loop ----

	// From the start to the game screen of a new game with Japanese dishes (肉じゃが ... in the store).
	static void Start()
	{
		Play.Start();
		Play.NewGame("さくら亭");
	}

	// The forms are left for no other test.
	public void Dispose()
	{
		FormManager.GetInstance().RemoveAllForms();
	}

	static SubForm Top()
	{
		return FormManager.GetInstance().GetTopForm() as SubForm;
	}

	// Reads the talks and event cards on top to their end.
	static void CloseTalks()
	{
		for (int i = 0; i < 40 && Top() != null && (Top().type_ == SubForm.TYPE_TALK || Top().type_ == SubForm.TYPE_EVENT); i++)
		{
			Play.Do("key SELECT;frames 30");
		}
	}

	// A new game played through its first week (the Pumpkin Co. and menu development open then).
	static void StartWeek()
	{
		Start();
		Play.Days(7);
	}

	// From the game screen: one of the food bought at the Pumpkin Co. (main menu, 食材の購入).
	static Food Buy(int foodId)
	{
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20002);
		CloseTalks();
		for (int i = 0; ((int[])PlayerData.GetInstance().pumpkin_sellItem.ElementAt(i))[0] != foodId; i++) Play.Do("key DOWN;frames 2");
		Play.Do("key SELECT;frames 3;key SOFT2;frames 3");
		return AppData.GetInstance().food_[foodId];
	}

	// From the game screen: main menu, 料理ﾒﾆｭｰ, then the row of that value.
	static void DishMenu(int row)
	{
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20000);
		Play.Do("frames 8");
		Play.Touch(row);
		CloseTalks();
	}

	// In the development window (36) as it opened: start with its chef, dish and foods; the time
	// runs until a result window opens (the day's other windows, a guest come, are closed).
	static void Develop()
	{
		Play.Touch(0x20004);		// メニュー作り開始
		Play.Touch(0x20000);		// はい
		CloseTalks();
		Assert.Equal(StudyState.ING, PlayerData.study_state);
		for (int i = 0; i < 1500 && PlayerData.study_state == StudyState.ING; i++)
		{
			Play.Do(Top() == null ? "frames 1" : "key SELECT;frames 30");
		}
	}

	// From the game screen: すき焼き developed from 肉じゃが and a たまねぎ bought for it, its windows read.
	static void DevelopSukiyaki()
	{
		Buy(2);
		DishMenu(0x20000);			// ﾒﾆｭｰ開発
		Develop();
		for (int i = 0; i < 20 && Top() != null; i++) Play.Do("key SELECT;frames 10");
	}

	[Fact]
	public void DevelopmentImprovesTheDishWhenItsResearchEnds()
	{
		StartWeek();
		Food tomato = Buy(4);
		DishMenu(0x20000);			// ﾒﾆｭｰ開発
		Assert.Contains("新しい料理を開発", Play.Screen());
		Assert.Contains("トマト", Play.Screen());
		Assert.Equal(0, tomato.haveNum_);	// taken for the development
		Menu menu = PlayerData.menuDev_selectMenu;
		int price = menu.GetMenuPrice();

		Develop();
		Assert.Equal(SubForm.TYPE_MENU_DEVELOP_FINISH, Top().type_);
		Assert.Equal(1, PlayerData.menuDev_selectClerk.study_num_);	// the chef's developments
		Play.Do("frames 170");
		Assert.Contains("メニューの研究完了", Play.Screen());
		// the page arrow's touch shows the result's graph (mended)
		Play.Touch(0xD0001);
		Assert.Equal(PlayerData.develFinsh_menu.v_param_, PlayerData.mdev_graphParam2);

		Play.Do("key SELECT;frames 3");
		CloseTalks();
		Assert.Equal(SubForm.TYPE_MENU_DEVELOP, Top().type_);
		Assert.Equal(0, PlayerData.study_state);
		Assert.True(menu.GetMenuPrice() > price);
		Assert.Equal(PlayerData.GetInstance().study_pt_taste, menu.menu_taste_);
		Assert.Equal(PlayerData.develFinsh_menu.v_param_, menu.v_param_);
		Assert.Equal(1, menu.devel_num_);
	}

	[Fact]
	public void NewDishShowsItsInfoThenTheRecipeOrTheDishObtained()
	{
		StartWeek();
		Buy(2);						// 肉じゃが + たまねぎ = すき焼き
		AppData apdat = AppData.GetInstance();
		DishMenu(0x20000);
		Develop();
		for (int i = 0; i < 20 && Top().type_ == SubForm.TYPE_NEW_DISH; i++) Play.Do("key SELECT;frames 10");
		Assert.Contains("新メニューの完成!!", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Contains("すき焼きの作り方", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Null(Top());
		Assert.Equal(1, apdat.menu_[3].haveNum_);
		Assert.True(apdat.menu_[3].new_);
		Assert.Equal(PlayerData.GetInstance().study_pt_taste, apdat.menu_[3].menu_taste_);	// the research's taste

		// the recipe found is in the dictionary, new until seen
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20004);		// 情報を見る
		Play.Do("frames 8");
		Play.Touch(0x20002);		// ﾚｼﾋﾟ辞典
		string screen = Play.Screen();
		Assert.Contains("レシピ辞典 1/1", screen);
		Assert.Contains("すき焼きの作り方", screen);
		Assert.Contains("もってない", screen);		// たまねぎ, used
		Play.Do("key SOFT2;frames 3");
		Assert.False(apdat.recipe_[0].new_);
		Assert.Null(Top());

		// the second time the recipe is known: the dish obtained
		Buy(2);
		DishMenu(0x20000);
		Develop();
		for (int i = 0; i < 20 && Top().type_ != SubForm.TYPE_GET_NEWMENU; i++) Play.Do("key SELECT;frames 10");
		Play.Do("frames 30");
		Assert.Contains("すき焼きを", Play.Screen());
		Assert.Equal(2, apdat.menu_[3].haveNum_);
		Assert.Equal(0, PlayerData.study_state);
	}

	[Fact]
	public void MenuSetPlacesADishFromTheStockAndStrengthensIt()
	{
		StartWeek();
		DevelopSukiyaki();			// a new dish in the stock
		Food onion = Buy(2);		// match 4 "最高" with すき焼き
		AppData apdat = AppData.GetInstance();
		Store store = PlayerData.GetInstance().now_store[0];
		Menu nikujaga = apdat.menu_[0];
		Menu sukiyaki = apdat.menu_[3];

		DishMenu(0x20001);			// ﾒﾆｭｰｾｯﾄ
		Assert.Contains("店内メニュー", Play.Screen());
		Play.Do("key LEFT;frames 3");				// the store choice: the one store (the empty slots skipped)
		Assert.Equal(0, Menu.menuSet_storeIndex);
		Play.Do("key SELECT;frames 3;key SOFT1;frames 3");	// the first slot, はずす
		Assert.Equal(Menu.EMPTY_SLOT, store.menu_set[0]);
		Assert.Equal(1, nikujaga.haveNum_);
		Play.Do("key SELECT;frames 3;key DOWN;frames 3;key SELECT;frames 3");	// the second of the stock
		Assert.Equal(sukiyaki.id_, store.menu_set[0]);
		Assert.Equal(0, sukiyaki.haveNum_);

		int price = sukiyaki.GetMenuPrice();
		Play.Do("key SELECT;frames 3;key SELECT;frames 3");	// 強化する
		CloseTalks();
		Assert.Contains("すき焼きとの相性", Play.Screen());
		Play.Do("key SELECT;frames 3;key SELECT;frames 3");	// たまねぎ, then skip to the end
		Play.Do("frames 30");
		Assert.Contains("了解", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.True(sukiyaki.GetMenuPrice() > price);
		Assert.Equal(0, onion.haveNum_);

		// back from the foods and the menu set: the talks put under them come after (mended texts)
		Play.Do("key SOFT2;frames 30");
		Assert.Contains("相性がいいほど", Play.Screen());
		CloseTalks();
		Play.Do("key SOFT2;frames 30");
		Assert.Contains("強化することもできます", Play.Screen());
	}

	[Fact]
	public void ServingListsTheStockEvenAfterTheMenuSet()
	{
		StartWeek();
		DevelopSukiyaki();
		DevelopSukiyaki();			// two: one for the store's menu, one kept
		Menu sukiyaki = AppData.GetInstance().menu_[3];
		DishMenu(0x20001);			// ﾒﾆｭｰｾｯﾄ: the first empty slot (right of the first) takes one
		Play.Do("key RIGHT;frames 3;key RIGHT;frames 3;key SELECT;frames 3;key SELECT;frames 3");
		Assert.Equal(sukiyaki.id_, PlayerData.GetInstance().now_store[0].menu_set[3]);
		Assert.Equal(1, sukiyaki.haveNum_);
		Play.Do("key SOFT2;frames 3");
		CloseTalks();

		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20004);		// 情報を見る
		Play.Do("frames 8");
		Play.Touch(0x20004);		// 店員一覧
		Play.Do("frames 8;key SELECT;frames 8;key SELECT;frames 3");	// the first clerk, 食事支給
		CloseTalks();
		Assert.Contains("すき焼き", Play.Screen());		// mended: it was hidden as on the store's menu
		Play.Do("key SELECT;frames 60");
		Assert.Contains("ごちそうしたところ", Play.Screen());
		Play.Do("frames 80");
		Assert.Contains("ｱｯﾌﾟしました", Play.Screen());
		Assert.Equal(0, sukiyaki.haveNum_);
	}

	[Fact]
	public void ElderInvitedByAPlanIsServedADishOfTheStoresMenu()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.PlaceTables();
		AppData apdat = AppData.GetInstance();
		ManagePlan plan = System.Array.Find(apdat.mplan_, m => m.task_ == 10);
		Guest elder = apdat.guest_[plan.taskOpt_obj_];
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20001);			// 酒肆经营
		Play.Touch(0x20000);			// 経営計画
		for (int i = 0; i < 12 && !Play.Screen().Contains(plan.explain_.Substring(0, 8)); i++) Play.Do("key RIGHT;frames 2");
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;key SELECT;frames 3");
		Assert.True(Play.Days(3, SubForm.TYPE_GUESTOLDER_MENUSELECT));
		game.Human h = apdat.hm.GetHumanFromId(0, Top().human_index);
		Assert.Equal(elder.id_, h.data_index);
		Play.Do("frames 3;key SELECT;frames 3;key SELECT;frames 3");		// the menu's first dish
		Assert.Contains("肉じゃがで", Play.Screen());
		Play.Do("key SELECT;frames 3");
		Assert.Equal(0, ((int[])h.older_menu.ElementAt(0))[0]);
		Assert.True(elder.storeEva_highScore > 0);
		Assert.Null(Top());
		// 客層一覧 lists him as come
		Play.GuestInfo(elder);
		Assert.Contains("お客さん情報", Play.Screen());
		Assert.Contains(elder.name_, Play.Screen());
	}
}
