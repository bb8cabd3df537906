/*
 * Tests game rules two ways: directly on a new game state from Play.NewGameState (the ChangAn
 * stories and the pumpkin shop's purchase codes), and end to end through Play.Start and
 * Play.NewGame, where touches and key commands are run frame by frame and results are read from
 * the last frame's texts and the save arrays. Play.Touch needs the value to be on a touch area
 * drawn in the last frame. If it is not there, the call throws. Top and Touchable are small read
 * helpers for the window on top and the areas offered.
 */
using System.Linq;
using bririlin.unity.surface;
using bririlin.unity.ui;
using data;
using form;
using main;
using Xunit;

public class MiscTests
{
	[Fact]
	public void ChangAnStoriesUnlockAndRaiseTheDishOnce()
	{
		Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		// Sets the state of one dish from effortMenuList (index 19) so that its story opens.
		Menu menu = apdat.menu_[AppData.effortMenuList[19]];
		menu.state_ = 1;
		apdat.CheckChangAnXing();
		// Offset 18 plus the list index marks the story as opened; offset 38 plus the index marks
		// that its bonus was given.
		Assert.Equal(1, apdat.save_.ints[18 + 19]);
		Assert.Equal(0, apdat.save_.ints[38 + 19]);

		int taste = menu.menu_taste_, charm = menu.menu_charm_;
		menu.devel_num_ = 1;
		apdat.CheckChangAnXing();
		// A second check must not raise the dish again. The raise uses integer math: taste 55
		// becomes 55 * 11 / 10 = 60.
		apdat.CheckChangAnXing();
		Assert.Equal(1, apdat.save_.ints[38 + 19]);
		Assert.Equal(taste * 11 / 10, menu.menu_taste_);
		Assert.Equal(charm * 11 / 10, menu.menu_charm_);
	}
	[Fact]
	public void ShopSellsOneWhileStockAndMoneyLast()
	{
		PlayerData p = Play.NewGameState();
		AppData apdat = AppData.GetInstance();
		// Each sell item is an int array of food id and stock, so changing item[1] changes the
		// shop's stock.
		int[] item = (int[])p.pumpkin_sellItem.ElementAt(0);
		Food food = apdat.food_[item[0]];
		int stock = item[1];

		apdat.save_.lngs[0] = food.price_ - 1;
		// BuyPumpkin returns 2 when money is one short, 0 on a purchase and 1 when stock is out
		// (see below). A refused purchase changes nothing.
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
		// The price is also booked in report row 4.
		Assert.Equal(food.price_, p.player_report[4][0][0][1]);

		apdat.save_.lngs[0] = 1000000;
		item[1] = 0;
		Assert.Equal(1, p.BuyPumpkin(0));
		Assert.Equal(1, food.haveNum_);
	}

	/// <summary>
	/// Returns null when the window on top is not a SubForm.
	/// </summary>
	static SubForm Top()
	{
		return FormManager.GetInstance().GetTopForm() as SubForm;
	}

	static bool Touchable(int value)
	{
		// Looks only at the areas drawn in the last frame.
		return GameView.GetTouches().Any(c => c.value == value);
	}

	[Fact]
	public void FoodSearchFromTheStoreFloorIsPaidRunsAndBringsItsFinds()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		Play.Touch(0x1C0000);					// お店の床: 店員メニュー
		Play.Touch(0x20002);					// 食材探し
		Assert.Equal(SubForm.TYPE_FOODSEARCH_PLACE, Top().type_);
		Assert.Contains("近くの畑", Play.Screen());
		// the header's staff count is drawn (LT("", n) drew it empty)
		Assert.DoesNotContain(FormManager.GetInstance().GetGraphics().GetTexts(), t => t.text == "");
		Play.Touch(0x20000);					// 近くの畑 (選択中なので出発)
		// Starting money is 1,000,000, and the search cost leaves 990,000.
		Assert.Equal(990000L, apdat.save_.lngs[0]);
		// the setting-out talk is read before the search runs (it came after it)
		Assert.Contains("近くの畑へ食材探しに", Play.Screen());
		Assert.Equal(0, PlayerData.GetInstance().fs_cnt);

		// Two SELECTs close the talks. The 340 frames let the walk run until it ends.
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;frames 340");
		Assert.Equal(SubForm.TYPE_FOODSEARCH_MAIN, Top().type_);
		Assert.Contains("散策が終了しました。", Play.Screen());
		long found = PlayerData.GetInstance().getFsItem_now[2];
		Play.Do("key SELECT;frames 3");
		Assert.Contains("食材探しが終", Play.Screen());
		// The money found on the walk is added, and it is booked in report row 4 as income.
		Assert.Equal(990000L + found, apdat.save_.lngs[0]);
		Assert.Equal(found, PlayerData.GetInstance().player_report[4][0][0][0]);
		Assert.Equal(-1, apdat.fs_[0].GetMeterLength());
		// all three treasures of place 0 (foods 0 and 4, menu 3) were brought, and its conquest
		// opens the first closed place
		Assert.True(apdat.food_[0].haveNum_ >= 1 && apdat.food_[0].new_);
		Assert.Equal(Food.STATE_FINDED, apdat.food_[4].state_);
		Assert.True(apdat.menu_[3].haveNum_ >= 1);
		Assert.Equal(1, apdat.fs_[2].state_);
		Assert.Equal(0, apdat.fs_[3].state_);
	}

	[Fact]
	public void ShopOpensAfterTheFirstDayAndSellsForMoney()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		Play.Do("key SOFT1;frames 3");
		// The row is checked before the first day has ended.
		Assert.False(Touchable(0x20005));		// 5 rows: no 食材の購入 yet
		Play.Do("key SOFT2;frames 3;frames 185");
		Assert.Contains("ﾊﾟﾝﾌﾟｷﾝ商会です。", Play.Screen());
		// Closes the shop's opening talks, then opens the menu again.
		Play.Do("key SELECT;frames 3;key SELECT;frames 3;key SELECT;frames 3;key SOFT1;frames 3");
		Play.Touch(0x20002);					// 食材の購入
		Assert.Equal(SubForm.TYPE_PUMPKIN, Top().type_);
		int[] item = (int[])PlayerData.GetInstance().pumpkin_sellItem.ElementAt(0);
		Food food = apdat.food_[item[0]];

		Play.Touch(0x20000);					// 1つ買う
		Assert.Equal(1000000L - food.price_, apdat.save_.lngs[0]);
		Assert.Equal(PlayerData.PUMPKIN_STOCK - 1, item[1]);
		Assert.Contains("1個所持しています", Play.Screen());

		// a year with no table earns nothing: its salaries leave the money short
		Play.Do("key SOFT2;frames 3");
		// A full year of days passes with no income.
		Play.Days(GameForm.YEAR_MONTH * GameForm.MONTH_DAY);
		long money = apdat.save_.lngs[0];
		Assert.True(money < food.price_);
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20002);					// 食材の購入
		Play.Touch(0x20000);
		// The purchase is refused, and money and stock stay as they were.
		Assert.Contains("資金が足りません", Play.Screen());
		Assert.Equal(money, apdat.save_.lngs[0]);
		Assert.Equal(1, food.haveNum_);
	}

	[Fact]
	public void InEnglishTheShopExplainsAFood()
	{
		try
		{
			// The language is process-wide, so it is set back to Japanese in finally.
			bririlin.unity.util.Language.SetLanguageCode("en-US");
			Play.Start();
			Play.NewGame("さくら亭");
			Play.Days(1);
			Play.Do("key SOFT1;frames 3");
			Play.Touch(0x20002);					// 食材の購入
			Food food = AppData.GetInstance().food_[((int[])PlayerData.GetInstance().pumpkin_sellItem.ElementAt(0))[0]];
			Play.Touch(0x130001);					// the explanation's hint
			Assert.Equal(SubForm.TYPE_FOOD_EXPLAIN, Top().type_);
			// The explanation is wrapped over several lines, so line breaks are turned into spaces
			// before the check.
			Assert.Contains(food.en_explain_, Play.Screen().Replace("\n", " "));
		}
		finally
		{
			bririlin.unity.util.Language.SetLanguageCode("ja-JP");
		}
	}

	[Fact]
	public void ChangAnBookPagesToADishStoryAndItsExplanation()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		// Records where the date is drawn, to compare after the story windows close.
		int dateX = FormManager.GetInstance().GetGraphics().GetTexts().First(t => t.text.Contains("年目")).x;
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x20001);					// 酒肆经营
		Play.Touch(0x20001);					// 长安行
		Assert.Equal(SubForm.TYPE_CHANGANXING_MAIN, Top().type_);
		Play.Touch(0x170002);					// 次のページ
		Play.Touch(0x160005);					// 2ページ目の2皿目
		Assert.Equal(SubForm.TYPE_CHANGANXING_FU, Top().type_);
		// The dish named is effortMenuList[5].
		Assert.Contains(apdat.menu_[AppData.effortMenuList[5]].name_, Play.Screen());
		Play.Do("key SOFT2;frames 3");
		Play.Touch(0x1A0000);					// 简介
		Assert.Contains("《长安行》记载了游戏内出现的20个菜品，", Play.Screen());
		Play.Do("key SOFT2;frames 3;key SOFT2;frames 3");
		Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
		// the story windows' font sizes are taken back: the game screen is drawn as before
		Assert.Equal(dateX, FormManager.GetInstance().GetGraphics().GetTexts().First(t => t.text.Contains("年目")).x);
	}

	[Fact]
	public void VideoButtonRewardsOnlyWhenTheSdkSaysSo()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		AppData apdat = AppData.GetInstance();
		int had = apdat.food_.Sum(f => f.haveNum_);
		Play.Do("key SOFT1;frames 3");
		Play.Touch(0x180000);					// 動画を見る: the stand-in shows none
		Assert.Equal(SubForm.TYPE_MAIN_MENU, Top().type_);
		Assert.Equal(had, apdat.food_.Sum(f => f.haveNum_));

		// Sets the flag the way the SDK's callback does. The next frames clear it and open the
		// video-end window with the reward food.
		GameDefines.isReward = true;			// the SDK's call when a video was watched
		Play.Do("frames 3");
		Assert.False(GameDefines.isReward);
		Assert.Equal(SubForm.TYPE_VIDEO_END, Top().type_);
		Assert.Contains(apdat.food_[AppData.rewardFoodNum].name_ + "*1", Play.Screen());
		Assert.Equal(had + 1, apdat.food_.Sum(f => f.haveNum_));
		Play.Do("key SOFT2;frames 3");
		Assert.Equal(SubForm.TYPE_MAIN_MENU, Top().type_);
		// After one reward, the button is not offered again.
		Assert.False(Touchable(0x180000));		// the next video after 5 minutes
	}
}
