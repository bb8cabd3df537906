using System.IO;
using System.Linq;
using cfg;
using form;
using main;
using bririlin.unity.form;
using bririlin.unity.ui;
using Xunit;

public class GameTests
{
	static FormBase Top()
	{
		return FormManager.GetInstance().GetTopForm();
	}

	static int TopType()
	{
		SubForm sf = Top() as SubForm;
		return sf == null ? -1 : sf.type_;
	}

	/// <summary>From the game screen: the main menu, then its system menu (its last row: 4, 5 after event 125).</summary>
	static void OpenSystemMenu(int row = 4)
	{
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20000 | row);
	}

	[Fact]
	public void NewGameGoesFromTheTitleToTheGameScreen()
	{
		Play.Start();
		Assert.IsType<TitleForm>(FormManager.GetInstance().GetTopForm());
		Play.Do("key SELECT;frames 3");
		Play.Touch(0x20001);						// 最初から
		Play.Touch(0x20000);						// はい
		Play.Do("type バカ屋");
		Play.Touch(0x20000);						// お店の名前: a banned word is refused
		Assert.Contains("不可使用禁用词，请重试", Play.Screen());
		Play.Do("key SELECT;frames 3;type さくら亭");
		Play.Touch(0x20000);
		Play.Do("key RIGHT;frames 3");				// the starting cuisine
		Assert.Contains("中華メイン", Play.Screen());
		Play.Do("key LEFT;frames 3");
		Assert.Contains("和食メイン", Play.Screen());
		Play.Touch(0x20002);						// ゲーム開始
		Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
		string screen = Play.Screen();
		Assert.Contains("さくら亭", screen);
		Assert.Contains("1,000,000円", screen);
		Assert.Contains("1年目 1月1日", screen);
	}

	[Fact]
	public void ContinueLoadsTheSavedGameAndDeleteRemovesIt()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.Do("frames 200;key SELECT;frames 2;key SELECT;frames 2;key SELECT;frames 2;key SELECT;frames 5");
		Assert.IsType<GameForm>(Top());
		Play.Do("key SOFT1;frames 5;key SOFT1;frames 5");			// the main menu's セーブ
		Assert.Contains("ゲームセーブ完了", Play.Screen());
		Play.Restart();
		Play.Do("key SELECT;frames 5");
		Play.Touch(0x20000);						// 続きから
		Assert.IsType<GameForm>(Top());
		Assert.Contains("さくら亭", Play.Screen());
		Assert.Contains("1年目 1月2日", Play.Screen());
		Assert.True(AppData.GetInstance().CheckAlreadyEvent(125));

		Play.Restart();
		Play.Do("key SELECT;frames 5");
		Play.Touch(0x20002);						// 削除する
		Play.Touch(0x20000);						// はい
		Assert.Contains("セーブデータを削除しました", Play.Screen());
		Assert.False(AppData.GetInstance().IsSaveGame());
		Play.Do("key SELECT;frames 3;key SELECT;frames 5");
		Play.Touch(0x20000);						// 続きから
		Assert.Contains("セーブデータがありません", Play.Screen());
	}

	[Fact]
	public void DeleteOnAFreshInstallSaysSo()
	{
		Play.Start();								// no save folder before the start
		Play.Do("key SELECT;frames 3");
		Play.Touch(0x20002);						// 削除する
		Play.Touch(0x20000);						// はい
		Assert.Contains("セーブデータを削除しました", Play.Screen());
	}

	[Fact]
	public void DialogAnsweredNoKeepsTheMenuAndYesGoesOn()
	{
		Play.Start();
		Play.Do("key SELECT;frames 3");
		Play.Touch(0x20001);						// 最初から
		Assert.Contains("上書きされます", Play.Screen());
		Play.Touch(0x20001);						// いいえ
		Assert.Equal(SubForm.TYPE_SAVE_MENU, TopType());
		Play.Touch(0x20001);
		Play.Do("key LEFT;frames 1;key SELECT;frames 5");	// はい by the keys
		Assert.Equal(SubForm.TYPE_NEWGAME, TopType());
		Assert.DoesNotContain(FormManager.GetInstance().GetForms(), f => f is SubForm && ((SubForm)f).type_ == SubForm.TYPE_SAVE_MENU);
	}

	[Fact]
	public void TalkPagesOnToItsChainedTalk()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.Days(7);								// the first week: menu development opens
		Play.Do("key SOFT1;frames 5");
		Play.Touch(0x20000);						// 料理ﾒﾆｭｰ
		Play.Touch(0x20000);						// ﾒﾆｭｰ開発: its first time tells how (talk 130, then 230)
		Assert.Equal(SubForm.TYPE_TALK, TopType());
		Play.Do("frames 40");
		Assert.Contains("メニュー開発では元になるメニューと", Play.Screen().Replace("\n", ""));
		Play.Do("key SELECT;frames 40");
		Assert.Contains("新しいメニューが生まれることも!", Play.Screen().Replace("\n", ""));
		Play.Do("key SELECT;frames 40");
		Assert.Contains("開発が終わるまでは", Play.Screen().Replace("\n", ""));
		Play.Do("key SELECT;frames 5");
		Assert.Equal(SubForm.TYPE_MENU_DEVELOP, TopType());
	}

	[Fact]
	public void MainMenuOpensASubmenuAndALeafWindowThatClosesTheMenus()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.Do("key SOFT1;frames 5");
		Assert.Equal(SubForm.TYPE_MAIN_MENU, TopType());
		Play.Touch(0x20003);						// 情報を見る
		Assert.Equal(SubForm.TYPE_INFO_MENU, TopType());
		Assert.Contains("店舗情報", Play.Screen());
		Play.Do("key SOFT2;frames 3");				// back: the main menu again
		Assert.Equal(SubForm.TYPE_MAIN_MENU, TopType());
		Play.Touch(0x20003);
		Play.Touch(0x20000);						// 店舗情報
		Assert.Equal(SubForm.TYPE_STORE_INFO_TOP, TopType());
		Assert.DoesNotContain(FormManager.GetInstance().GetForms(), f => f is SubForm && ((SubForm)f).IsMenu());
		Play.Do("key SOFT2;frames 3");
		Assert.IsType<GameForm>(Top());
	}

	[Fact]
	public void SettingsAreKeptInTheSystemSaveAndHeardAtOnce()
	{
		TextWriter err = System.Console.Error;
		StringWriter log = new StringWriter();
		try
		{
			Play.Start();
			Play.NewGame("さくら亭");
			OpenSystemMenu();
			Play.Touch(0x20001);					// 設定変更
			Assert.Equal(SubForm.TYPE_CONFIG, TopType());
			System.Console.SetError(log);
			Play.Do("key RIGHT;frames 2");			// 収支報告 OFF
			Play.Do("key DOWN;frames 1;key DOWN;frames 1;key DOWN;frames 1;key RIGHT;frames 2");	// BGM 3 -> 4
			Assert.Contains("sound: bgm1 now at volume 0.8", log.ToString());
			// a save that fails says so (mended: the window closed as if saved), then one that works
			string sys = Path.Combine(UnityEngine.Application.persistentDataPath, "system.dat");
			Directory.CreateDirectory(sys);
			Play.Do("key SOFT2;frames 3");
			Assert.Contains("セーブに失敗しました", Play.Screen());
			Play.Do("key SELECT;frames 3");
			Directory.Delete(sys);
			OpenSystemMenu();
			Play.Touch(0x20001);
			Play.Do("key SOFT2;frames 3");
			Assert.IsType<GameForm>(Top());

			Play.Restart();
			AppData apdat = AppData.GetInstance();
			Assert.Equal(1, apdat.sysSave_.ints[AppData.CONFIG_SAVE[0]]);
			Assert.Equal(4, apdat.sysSave_.ints[AppData.CONFIG_SAVE[3]]);
			Assert.Contains("sound: bgm0 at volume 0.8", log.ToString());
		}
		finally
		{
			System.Console.SetError(err);
		}
	}

	[Fact]
	public void SaveFromTheSystemMenuWritesTheGame()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Assert.False(AppData.GetInstance().IsSaveGame());
		OpenSystemMenu();
		Play.Touch(0x20000);						// セーブ
		Assert.Contains("ゲームセーブ完了", Play.Screen());
		Assert.True(AppData.GetInstance().IsSaveGame());
		Play.Do("key SELECT;frames 3");
		Assert.IsType<GameForm>(Top());
	}

	[Fact]
	public void ManualTurnsItsPagesBothWays()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		OpenSystemMenu();
		Play.Touch(0x20002);						// 遊び方
		Assert.Contains("遊び方 1/17", Play.Screen());
		Play.Do("key LEFT;frames 3");
		Assert.Contains("遊び方 17/17", Play.Screen());
		Assert.Contains("このゲームについて", Play.Screen());
		Play.Do("key LEFT;frames 3");
		Assert.Contains("遊び方 16/17", Play.Screen());
		Assert.Contains("500,000円", Play.Screen().Replace("\n", ""));
		Play.Do("key SOFT2;frames 3");
		Assert.IsType<GameForm>(Top());
	}

	[Fact]
	public void HighScoreWithoutARecordSaysSo()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		OpenSystemMenu();
		Play.Touch(0x20003);						// ハイスコア
		Assert.IsType<RankForm>(Top());
		Assert.Contains("まだ記録がありません", Play.Screen());
		Play.Do("key SOFT2;frames 3");
		Assert.IsType<GameForm>(Top());
	}

	[Fact]
	public void QuitGoesBackToTheTitle()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		OpenSystemMenu();
		Play.Touch(0x20004);						// ｹﾞｰﾑ終了
		Assert.Contains("ゲームを終了します", Play.Screen());
		Play.Touch(0x20000);						// はい
		Assert.IsType<TitleForm>(Top());
		Assert.Single(FormManager.GetInstance().GetForms());
	}

	[Fact]
	public void EndOfTheGameTalliesTheClearPointsAndKeepsTheHighScore()
	{
		Play.Start();
		Play.NewGame("さくら亭");
		Play.PlaceTables();
		// three years played day by day, each window on the way (talks, guests, tables, reports,
		// paydays, the job master's offers turned down) read and closed, the sales each monthly
		// report books added up, to the ending at the start of the fourth: the tally
		data.PlayerData p = data.PlayerData.GetInstance();
		AppData apdat = AppData.GetInstance();
		long sales = 0;
		for (int m = 0; m < GameForm.LAST_YEAR * GameForm.YEAR_MONTH; m++)
		{
			Assert.True(Play.Days(GameForm.MONTH_DAY + 1, SubForm.TYPE_STORE_REPORT));
			sales += p.player_income.Sum(s => (long)s[0][apdat.save_.ints[2]][0]);
			Play.Do("key SELECT;frames 3");
		}
		Assert.True(Play.Days(2, SubForm.TYPE_CLEARPOINT));
		Assert.Contains("4年目 1月1日", Play.Screen());

		// the tally: each figure with its points, the key pressed at each pause
		string[] values = new string[6], points = new string[6];
		int index = -1;
		for (int i = 0; i < 3000 && TopType() == SubForm.TYPE_CLEARPOINT; i++)
		{
			Play.Do(i % 10 == 0 ? "key SELECT;frames 1" : "frames 1");
			string[] lines = Play.Screen().Split('\n');
			for (int k = 0; k < 6; k++)
			{
				int at = System.Array.IndexOf(lines, data.PlayerData.CPOINT_STR[k][0]);
				if (at >= 0)
				{
					index = k;
					values[k] = lines[at + 1];
				}
			}
			int added = System.Array.IndexOf(lines, "点追加!!");
			if (added > 0) points[index] = lines[added - 1];
		}
		// as the play left the game: the three years' sales, stores, clerks, dishes, recipes
		// and guests found, at 1 point per 10,000 yen, 5,000 a store, 500 a clerk, 300 a dish,
		// 1,000 a recipe, 200 a guest
		long[] counts = { sales, p.nowStoreNum, p.clerks.Size(), apdat.menu_.Count(m => m.state_ != 0),
			apdat.recipe_.Count(r => r.state_ != 0), apdat.guest_.Count(g => g.state_ != 0) };
		long[] rates = { 1, 5000, 500, 300, 1000, 200 };
		long score = 0;
		for (int k = 0; k < 6; k++)
		{
			long add = (k == 0 ? counts[k] / 10000 : counts[k]) * rates[k];
			score += add;
			Assert.Equal(k == 0 ? MyFormBase.YEN("円", sales) : AppData.CommaSeparate(counts[k]) + data.PlayerData.CPOINT_STR[k][1], values[k]);
			Assert.Equal(AppData.CommaSeparate(add), points[k]);
		}
		Assert.True(counts[5] > 0);				// guests came during the years
		// a first record: the news of it with its trophy (tiers at 50,000, 75,000, 100,000)
		int tier = score >= 100000 ? 4 : score >= 75000 ? 3 : score >= 50000 ? 2 : 1;
		string trophy = SubForm.TROPHY_NAME[tier];
		Play.Do("frames 60");
		Assert.Contains("クリアポイント" + AppData.CommaSeparate(score) + "点で", Play.Screen().Replace("\n", ""));
		Assert.Contains(trophy + "トロフィー", Play.Screen().Replace("\n", ""));
		Assert.Equal(score, apdat.GetHighScore());
		Assert.Equal("さくら亭", apdat.sysSave_.strs[0]);
		for (int i = 0; i < 20 && !(Top() is GameForm); i++) Play.Do("key SELECT;frames 20");

		OpenSystemMenu(5);
		Play.Touch(0x20003);						// ハイスコア
		string screen = Play.Screen();
		Assert.Contains("さくら亭", screen);
		Assert.Contains(AppData.CommaSeparate(score) + "点", screen);
		Assert.Contains(trophy + "トロフィー", screen);

		Play.Restart();
		apdat = AppData.GetInstance();
		Assert.Equal(score, apdat.GetHighScore());
		Assert.Equal(1, apdat.sysSave_.ints[9]);	// cleared: the speed setting opens
	}

	[Fact]
	public void FpsAndMemoryCountersShowWhenSwitchedOn()
	{
		try
		{
			MyConfig.SHOW_FPS = true;
			MyConfig.SHOW_MEM = true;
			Play.Start();
			Play.Do("frames 20");
			string screen = Play.Screen();
			Assert.Contains(screen.Split('\n'), t => t.StartsWith("FPS:"));
			Assert.Contains(screen.Split('\n'), t => t.StartsWith("MEM:") && t.EndsWith("MB"));
		}
		finally
		{
			MyConfig.SHOW_FPS = false;
			MyConfig.SHOW_MEM = false;
		}
	}
}
