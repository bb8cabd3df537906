using System.IO;
using System.Linq;
using System.Reflection;
using bririlin.unity.surface;
using bririlin.unity.ui;
using UnityEngine;

/// <summary>
/// Drives the game as a player does through the player loop: a fresh start with an empty save
/// folder, then the player's commands, and what the last frame showed.
/// </summary>
public static class Play
{
	// This run's own save folder (another run at the same time has its own), removed at the end.
	static readonly string FOLDER = Path.Combine(Path.GetTempPath(), "restaurant-tests-" + System.Guid.NewGuid());

	// What a new process makes anew at its first use: the game's singletons and the saved keys read.
	static readonly (System.Type type, string field)[] SINGLETONS = {
		(typeof(main.AppData), "instance_"), (typeof(data.PlayerData), "instance_"),
		(typeof(data.StreamingData), "instance"), (typeof(PlayerPrefs), "keys_") };

	static Play()
	{
		System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (Directory.Exists(FOLDER)) Directory.Delete(FOLDER, true); };
	}

	/// <summary>A new program on an empty save folder.</summary>
	public static void Start()
	{
		Application.persistentDataPath = FOLDER;
		if (Directory.Exists(FOLDER)) Directory.Delete(FOLDER, true);
		Restart();
	}

	/// <summary>
	/// The program started again on the saves kept, as a new process: nothing of the game before
	/// is left (singletons, form stack), so only the saves can bring it back.
	/// </summary>
	public static void Restart()
	{
		foreach (var s in SINGLETONS) s.type.GetField(s.field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		FormManager.GetInstance().RemoveAllForms();
		Player.Start();
		Do("frames 2");
	}

	/// <summary>Player commands (frames N, key NAME, touch N, type TEXT), separated by ';'.</summary>
	public static void Do(string commands)
	{
		foreach (string c in commands.Split(';')) Player.Command(c);
	}

	/// <summary>The texts of the last frame, one a line, top to bottom.</summary>
	public static string Screen()
	{
		return string.Join("\n", FormManager.GetInstance().GetGraphics().GetTexts().Select(t => t.text));
	}

	/// <summary>Touches the last frame's area of that value, then runs a few frames.</summary>
	public static void Touch(int value)
	{
		GameView.Touch(GameView.GetTouches().Last(c => c.value == value));
		Do("frames 5");
	}

	/// <summary>A new game's state alone (no windows), from the first cuisine.</summary>
	public static data.PlayerData NewGameState()
	{
		data.PlayerData p = data.PlayerData.GetInstance();
		p.initMenuSelect_ = 0;
		p.NewGame("テスト亭");
		return p;
	}

	/// <summary>From the title to the game screen: new game, store name by keyboard, start.</summary>
	public static void NewGame(string name)
	{
		Do("key SELECT;frames 3");
		Touch(0x20001);				// 最初から
		Touch(0x20000);				// はい
		Do("type " + name);
		Touch(0x20000);				// お店の名前
		Touch(0x20002);				// ゲーム開始
	}

	/// <summary>
	/// Plays on the game screen until n more days have ended, closing what opens on the way as the
	/// player does (SELECT; the job master's offer turned down). Stops early, with true, when a
	/// window of type stop is on top.
	/// </summary>
	public static bool Days(int n, int stop = -1)
	{
		int[] ints = main.AppData.GetInstance().save_.ints;
		int end = ints[1] * 360 + ints[2] * 30 + ints[0] + n;
		for (int i = 0; i < n * 20 + 50; i++)
		{
			Do("frames 30");
			bririlin.unity.form.FormBase top = FormManager.GetInstance().GetTopForm();
			if ((top as form.SubForm)?.type_ == stop) return true;
			if ((top as form.SubForm)?.type_ == form.SubForm.TYPE_JOB_MASTER) Do("key RIGHT;frames 3;key SELECT;frames 3");
			else if (!(top is form.GameForm)) Do("key SELECT;frames 3");
			else if (ints[1] * 360 + ints[2] * 30 + ints[0] >= end) return false;
		}
		return false;
	}

	/// <summary>From the game screen: 情報を見る, 客層一覧, the guest's generation's page and the guest (its information when come).</summary>
	public static void GuestInfo(data.Guest guest)
	{
		Do("key SOFT1;frames 3");
		Touch(0x20004);
		Touch(0x20003);
		for (int page = 1; page <= guest.generation_; page++) Touch(0xD0000 | page);
		Touch(0x20000 | guest.id_ % 8);
	}

	/// <summary>Each table spot of the store gets the first table offered there, bought and placed.</summary>
	public static void PlaceTables()
	{
		Days(0);
		for (int i = 0; i < main.AppData.GetInstance().GetMaps()[0].setmath_node.Length; i++)
		{
			Touch(0x1B0000 | i);			// ﾃｰﾌﾞﾙ入れ替え
			Do("key SOFT1;frames 5;key SELECT;frames 5;key SELECT;frames 5");		// 購入: はい
			Touch(0x20000);					// 倉庫のテーブルを置く
			Days(0);
		}
	}
}
