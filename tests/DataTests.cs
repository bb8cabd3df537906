/*
 * Checks the game's data layer through the shared AppData and PlayerData instances: new-game
 * setup, a save and load round trip, clerk job and display values, chip pictures by store style
 * and season, dish price formulas, job change conditions, store extension and food search meters.
 * Because the instances are shared, most tests first start a new game or load the tables before
 * reading state. The save test points the persistent data folder at a fresh temporary directory
 * and restores it in finally.
 */
using System.IO;
using data;
using java.lang;
using main;
using Xunit;

public class DataTests
{
	/// <summary>
	/// Returns the shared AppData after LoadTables, so the test reads table values through it.
	/// </summary>
	static AppData Load()
	{
		AppData apdat = AppData.GetInstance();
		apdat.LoadTables();
		return apdat;
	}

	[Fact]
	public void NewGameForOneStartingCuisine()
	{
		AppData apdat = AppData.GetInstance();
		PlayerData p = PlayerData.GetInstance();
		// Starting cuisine choice 1; the menu loop below expects exactly the dishes whose flag has
		// bit 4 set.
		p.initMenuSelect_ = 1;
		p.NewGame("ラーメン亭");

		// The new game's money sits in lngs[0] and the store name in strs[0], while ints[1] and
		// ints[2] start at zero.
		Assert.Equal(PlayerData.START_MONEY, apdat.save_.lngs[0]);
		Assert.Equal("ラーメン亭", apdat.save_.strs[0]);
		Assert.Equal(0, apdat.save_.ints[1]);
		Assert.Equal(0, apdat.save_.ints[2]);
		Assert.Equal(1, p.nowStoreNum);
		Store store = p.now_store[0];
		Assert.Same(apdat.store_[PlayerData.FIRST_STORE], store);
		Assert.Null(p.now_store[1]);
		// The kitchen clerk array is sized by the store's kitchen capacity at its current
		// extension level.
		Assert.Equal(store.capa_kitNum_[store.extend_num], store.clerk_kitchen.Length);

		// the three clerks found at the start: the hall job in the hall, the cooks in the kitchen
		Assert.Equal(3, p.clerks.Size());
		// -1 marks an empty hall slot.
		Assert.Equal(new int[] { 0, -1 }, store.clerk_hall);
		Assert.Equal(new int[] { 1, 2 }, store.clerk_kitchen);
		Assert.Equal(2, apdat.clerkData_[1].jobInfo_);
		Assert.Equal(ClerkData.STATE_FINDED, apdat.clerkData_[0].state_);
		Assert.Equal(ClerkData.STATE_UNFINDED, apdat.clerkData_[3].state_);

		// Chinese is choice 1: the dishes with flag bit 1 << 2, known and served
		int set = 0;
		foreach (Menu menu in apdat.menu_)
		{
			// Example: a flag of 6 has bit 4 set, so that dish must be state 1 and be the next id
			// in menu_set; a flag of 1 does not, so that dish must be state 0.
			bool chosen = (menu.flag_ & 4) != 0;
			Assert.Equal(chosen ? 1 : 0, menu.state_);
			if (chosen) Assert.Equal(menu.id_, store.menu_set[set++]);
		}
		Assert.Equal(3, set);
		Assert.Equal(Menu.EMPTY_SLOT, store.menu_set[set]);
	}

	[Fact]
	public void SaveThenLoadGivesTheSameState()
	{
		string saved = UnityEngine.Application.persistentDataPath;
		// A unique folder per run keeps these save files apart from any other save.
		string dir = Path.Combine(Path.GetTempPath(), "restaurant-save-" + System.Guid.NewGuid());
		UnityEngine.Application.persistentDataPath = dir;
		try
		{
			AppData apdat = AppData.GetInstance();
			PlayerData p = PlayerData.GetInstance();
			p.initMenuSelect_ = 0;
			p.NewGame("さくら亭");
			// Each value below is moved away from its new-game default, so the load can be seen to
			// bring it back.
			apdat.save_.lngs[0] = 123456789012L;
			apdat.save_.ints[2] = 7;
			apdat.menu_[5].haveNum_ = 4;
			apdat.menu_[5].menu_taste_ = 77000;
			apdat.food_[70].ChangeState(1);
			apdat.clerkData_[2].SetJob(3);
			apdat.store_[3].SetExtendNum(2);
			apdat.store_[3].menu_set[11] = 6;
			p.now_store[2] = apdat.store_[3];
			p.nowStoreNum = 2;
			apdat.mplan_[2].acting_dataAry = new int[] { 3, 1 };
			apdat.fs_[1].meter_ = 45;
			p.player_report[2][0][7][1] = 300000;
			p.pumpkin_sellItem.AddElement(new int[] { 4, 9 });
			PlayerData.study_state = 2;
			PlayerData.menuDev_selectMenu = apdat.menu_[0];
			apdat.SaveGame();
			Assert.Equal(4, apdat.saveLine_);

			p.initMenuSelect_ = 3;
			// A second new game with another cuisine and name overwrites the live state, so the
			// asserts after LoadGame pass only if the file was read.
			p.NewGame("別の店");
			Assert.True(apdat.IsSaveGame());
			apdat.LoadGame();

			Assert.Equal(123456789012L, apdat.save_.lngs[0]);
			Assert.Equal("さくら亭", apdat.save_.strs[0]);
			Assert.Equal(7, apdat.save_.ints[2]);
			Assert.Equal(4, apdat.menu_[5].haveNum_);
			Assert.Equal(77000, apdat.menu_[5].menu_taste_);
			Assert.True(apdat.food_[70].new_);
			ClerkData c = apdat.clerkData_[2];
			Assert.Equal(3, c.job_.id_);
			Assert.Equal(1, c.job_lv_[3]);
			Assert.Equal(2, p.nowStoreNum);
			Assert.Same(apdat.store_[3], p.now_store[2]);
			Assert.Equal(12, p.now_store[2].menu_set.Length);
			Assert.Equal(6, p.now_store[2].menu_set[11]);
			Assert.Equal(new int[] { 1, 2 }, p.now_store[0].clerk_kitchen);
			Assert.Equal(new int[] { 3, 1 }, apdat.mplan_[2].acting_dataAry);
			// An acting array that was never set stays null through the round trip.
			Assert.Null(apdat.mplan_[3].acting_dataAry);
			Assert.Equal(45, apdat.fs_[1].meter_);
			Assert.Equal(300000, p.player_report[2][0][7][1]);
			Assert.Equal(new int[] { 4, 9 }, (int[])p.pumpkin_sellItem.ElementAt(p.pumpkin_sellItem.Size() - 1));
			// The clerks list holds boxed JInteger ids, so the expected value is a JInteger too.
			Assert.Equal(new JInteger(2), p.clerks.ElementAt(2));
			Assert.Equal(2, PlayerData.study_state);
			Assert.Same(apdat.menu_[0], PlayerData.menuDev_selectMenu);

			// the system save survives a new game
			apdat.sysSave_.lngs[0] = 98765;
			apdat.sysSave_.strs[0] = "さくら亭";
			apdat.SaveSystem();
			apdat.LoadSystem();
			Assert.Equal(98765, apdat.sysSave_.lngs[0]);
			Assert.Equal("さくら亭", apdat.sysSave_.strs[0]);

			apdat.DeleteGame();
			Assert.False(apdat.IsSaveGame());
		}
		finally
		{
			UnityEngine.Application.persistentDataPath = saved;
			// The recursive delete removes every file the saves wrote.
			if (Directory.Exists(dir)) Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void ClerkNewGameSetJobAndDisplayValues()
	{
		AppData apdat = Load();
		ClerkData c = apdat.clerkData_[1];
		c.NewGame();
		Assert.Equal(ClerkData.STATE_FINDED, c.state_);
		Assert.False(c.new_);
		Assert.Equal(1, c.job_.id_);
		Assert.Equal(1, c.job_lv_[1]);
		// its unique skill sits fixed in slot 0
		Assert.Equal(apdat.job_[1].learn_skillId[0], c.skill_equipId[0]);
		Assert.Equal(ClerkData.SKILL_LEARNSTATE_FIX, c.skill_learnState[c.skill_equipId[0]]);
		for (int i = 0; i < 4; i++)
		{
			// Display value = (base + bonus) × the job's rate / 100 with integer division, and
			// only study is clamped to 3..99; for example, base 40, bonus 5 and rate 120 give 45 ×
			// 120 / 100 = 54.
			int v = (c.GetVParam()[i] + c.bonus_up[i]) * c.job_.clerkParam_rate_[i] / 100;
			Assert.Equal(i == ClerkData.PARAM_STUDY ? AppData.Clamp(v, 3, 99) : v, c.disp_v[i]);
		}

		// the cook's unique skill (category 12) adds its value to cooking
		int[] before = (int[])c.GetVParam().Clone();
		c.SetJob(3);
		Assert.Equal(1, c.job_lv_[3]);
		Assert.Equal(12, c.skill_equipId[0]);
		Assert.Equal(apdat.skill_[12].value_, Skill.GetSkillEffect(12, c));
		Assert.True(c.GetVParam()[ClerkData.PARAM_COOK] > before[ClerkData.PARAM_COOK]);
		// Cooking without skills is the base × job 3's rate / 100; disp_v adds skill 12's value on
		// top of that, while GetDispValue leaves it out.
		int cook = c.GetVParam()[2] * apdat.job_[3].clerkParam_rate_[2] / 100;
		Assert.Equal(cook, c.disp_v_nonSkill[ClerkData.PARAM_COOK]);
		Assert.Equal(cook + apdat.skill_[12].value_, c.disp_v[ClerkData.PARAM_COOK]);
		Assert.Equal(cook, c.GetDispValue(apdat.job_[3])[ClerkData.PARAM_COOK]);
	}

	[Fact]
	public void ChipImageByStoreStyleAndSeason()
	{
		AppData apdat = Load();
		Store store = apdat.store_[0];
		store.root_floor_ = 1;
		store.root_wall_ = 2;
		store.root_regi_ = 0;
		Assert.Equal(103, apdat.changeChipModels_[0].GetImgId(store, 3));
		Assert.Equal(235, apdat.changeChipModels_[1].GetImgId(store, 0));
		Assert.Equal(37, apdat.changeChipModels_[3].GetImgId(store, 0));

		ChipModel tree = apdat.commonChipModels_[1];
		// For the tree, seasons 3, 0 and 2 give image 1 plus 100, 200 and 300, and season 1 gives
		// image 1 itself.
		Assert.Equal(101, tree.GetImgId(store, 3));
		Assert.Equal(201, tree.GetImgId(store, 0));
		Assert.Equal(1, tree.GetImgId(store, 1));
		Assert.Equal(301, tree.GetImgId(store, 2));
		// the flower bed has no winter picture
		Assert.Equal(5, apdat.commonChipModels_[5].GetImgId(store, 3));
	}

	[Fact]
	public void DishPriceCostAndGrades()
	{
		Menu m = new Menu();
		m.price_ = 1000;
		m.cost_ = 30;
		m.menu_taste_ = 30000;
		m.menu_charm_ = 20000;
		// A price of 1000 shows as 1500, and 450 is 30 percent of that 1500.
		Assert.Equal(1500, m.GetMenuPrice());
		Assert.Equal(450, m.GetMenuCost());
		// Price grade 0 lies below 1000; 1000 is grade 1 and 50000 is grade 4.
		Assert.Equal(0, Menu.GetPriceGrade(999));
		Assert.Equal(1, Menu.GetPriceGrade(1000));
		Assert.Equal(4, Menu.GetPriceGrade(50000));
		Assert.Equal(1, Menu.GetMenuPGrade(39999));
		Assert.Equal(4, Menu.GetMenuPGrade(999000));
	}

	// The clerk works the job to its last level, by its experience.
	public static void Master(ClerkData c, int job)
	{
		c.SetJob(job);
		// Each pass adds exactly the experience of the current level; the LV_MAX bound also ends
		// the loop if a level is not gained.
		for (int i = 0; i < Job.LV_MAX && c.job_lv_[job] < Job.LV_MAX; i++) c.AddJobExp(c.job_.exp_lv_[c.job_lv_[job]]);
	}

	[Fact]
	public void JobChangeNeedsEveryConditionLevel()
	{
		AppData apdat = Load();
		ClerkData c = apdat.clerkData_[0];
		c.NewGame();
		Master(c, 0);
		// The flags are recomputed on each call, so the call is made again after job 4 is
		// mastered.
		Job.SetPossibleJobChange(c);
		Assert.True(apdat.job_[1].temp_possibleJobChange);
		Assert.True(apdat.job_[2].temp_possibleJobChange);
		// job 6 also needs job 4 at level 5
		Assert.False(apdat.job_[6].temp_possibleJobChange);
		Master(c, 4);
		Job.SetPossibleJobChange(c);
		Assert.True(apdat.job_[6].temp_possibleJobChange);
	}

	[Fact]
	public void StoreExtensionKeepsItsSlots()
	{
		Store s = Load().store_[1];
		s.clerk_hall[1] = 7;
		s.menu_set[5] = 3;
		// Extension 1 grows the hall to three slots, keeping slot 1, and menu_set to nine, with
		// the new entries -1 and EMPTY_SLOT.
		s.SetExtendNum(1);
		Assert.Equal(new int[] { -1, 7, -1 }, s.clerk_hall);
		Assert.Equal(9, s.menu_set.Length);
		Assert.Equal(3, s.menu_set[5]);
		Assert.Equal(Menu.EMPTY_SLOT, s.menu_set[8]);
	}

	[Fact]
	public void FoodSearchMeterAndGenerationLists()
	{
		FoodSeach fs = Load().fs_[0];
		Assert.Equal(0, fs.GetMeterIndex());
		fs.meter_ = 60;
		// Meter 60 falls in index 2 and its length reads 60; at conquestMeterMax_ the length is
		// -1.
		Assert.Equal(2, fs.GetMeterIndex());
		Assert.Equal(60, fs.GetMeterLength());
		fs.meter_ = fs.conquestMeterMax_;
		Assert.Equal(-1, fs.GetMeterLength());

		// most popular first, the lower generation on a tie, -1 past the popular ones
		Assert.Equal(new int[] { 3, 1, 4 }, FurnitureSet.GetGenerationAry(new int[] { 0, 2, 0, 5, 2, 0 }, 3));
		Assert.Equal(new int[] { 2, -1 }, FurnitureSet.GetGenerationAry(new int[] { 0, 0, 1, 0, 0, 0 }, 2));

		Food f = new Food();
		f.ChangeState(1);
		Assert.True(f.new_);
		f.new_ = false;
		// A second ChangeState(1) on a food already in state 1 does not set new_ again.
		f.ChangeState(1);
		Assert.False(f.new_);
	}
}
