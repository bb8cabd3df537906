using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using UnityEngine;
using java.lang;

namespace main
{
	/// <summary>
	/// AppData's members for the forms: soft labels, the form stack, sound, the drawing helpers,
	/// the sub-window effects, the record of the events already run, the forms and ExecEvent.
	/// </summary>
	public partial class AppData
	{
		/// <summary>
		/// Soft key labels, indexed by SubForm's softLabels_ table; IsPushSoftLabel compares the
		/// label on a key with one of these.
		/// </summary>
		public static string[] softLabels_ = {"", "", "戻る", "セーブ", "メニュー", "公式サイト", "", "次の店", "はずす", "転職条件",
			"", "テーブル撤退", "", "キャンセル", "情報", "予想", "購入", "転職", "評価", "レシピ", "保管"};

		public static string SITE_URL = GameDefines.URL_SITE;

		/// <summary>
		/// Where each setting (touch field 0x60000 to 0xC0000) is kept in sysSave_.ints: report,
		/// quality, speed, BGM, SE, currency (ints[14], read by the price windows), orientation.
		/// </summary>
		public static readonly int[] CONFIG_SAVE = {3, 4, 5, 6, 7, 14, 8};

		/// <summary>save_.ints from this index hold one bit per event already run.</summary>
		public const int EVENT_FLAG_INDEX = 64;

		/// <summary>
		/// The events by id: the kind of window (talk, event, news, system) and its text id, or
		/// the text of an event card.
		/// </summary>
		public string[] events_;

		private AudioSource bgm_ = new AudioSource();
		private AudioSource jingle_ = new AudioSource();
		private AudioSource se_ = new AudioSource();

		private List<EffectSubWin> effects_ = new List<EffectSubWin>();

		public bool Push(FormBase form)
		{
			return FormManager.GetInstance().Push(form);
		}

		public bool IsTopForm(FormBase form)
		{
			return FormManager.GetInstance().GetTopForm() == form;
		}

		/// <summary>
		/// True when the soft key showing label id on the top form is pressed this frame.
		/// </summary>
		public bool IsPushSoftLabel(int id)
		{
			MyFormBase top = FormManager.GetInstance().GetTopForm() as MyFormBase;
			if (top == null)
			{
				return false;
			}
			Canvas canvas = Canvas.GetInstance();
			return (top.GetLeftSoftLabel() == softLabels_[id] && canvas.CheckKeyPulse(Canvas.KEY_SOFT1))
				|| (top.GetRightSoftLabel() == softLabels_[id] && canvas.CheckKeyPulse(Canvas.KEY_SOFT2));
		}

		/// <summary>
		/// The soft label id pressed, or the key given.
		/// </summary>
		public bool IsPushSoftLabel(int id, int key)
		{
			return IsPushSoftLabel(id) || Canvas.GetInstance().CheckKeyPulse(key);
		}

		public bool CheckAlreadyEvent(int id)
		{
			return BitUtil.Check(save_.ints[EVENT_FLAG_INDEX + id / 32], 1 << (id % 32));
		}

		private void SetAlreadyEvent(int id)
		{
			save_.ints[EVENT_FLAG_INDEX + id / 32] = BitUtil.On(save_.ints[EVENT_FLAG_INDEX + id / 32], 1 << (id % 32));
		}

		public long GetHighScore()
		{
			return sysSave_.lngs[0];
		}

		/// <summary>The slot of the store the game screen shows.</summary>
		public int GetNowStoreIndex()
		{
			return save_.ints[4];
		}

		/// <summary>The settings of a new system save: sound at the middle volume.</summary>
		public void NewSystemSettings()
		{
			sysSave_.ints[CONFIG_SAVE[3]] = 3;
			sysSave_.ints[CONFIG_SAVE[4]] = 3;
		}

		// ---- sound

		/// <summary>Volume of a 0..5 setting (BGM or SE).</summary>
		public float GetVolume(int field)
		{
			return sysSave_.ints[CONFIG_SAVE[(field >> 16) - 6]] / 5f;
		}

		public void PlayBgm(int id)
		{
			bgm_.clip = new AudioClip("bgm" + id);
			bgm_.loop = true;
			bgm_.volume = GetVolume(0x90000);
			bgm_.Play();
		}

		public void PlayJingle(int id)
		{
			jingle_.clip = new AudioClip("jingle" + id);
			jingle_.volume = GetVolume(0x90000);
			jingle_.Play();
		}

		public void PlaySe(int id)
		{
			se_.clip = new AudioClip("se" + id);
			se_.volume = GetVolume(0xA0000);
			se_.Play();
		}

		/// <summary>A volume setting changed: the music playing takes it at once.</summary>
		public void SetVolume()
		{
			bgm_.volume = GetVolume(0x90000);
			jingle_.volume = bgm_.volume;
			se_.volume = GetVolume(0xA0000);
		}

		// ---- drawing helpers (a 240 wide screen, windows centred on (120, 128))

		public void DrawWindow(Graphics g, int w, int h, int type, string title)
		{
			DrawWindow(g, w, h, type, title, 0);
		}

		/// <summary>A framed window of w x h centred on the screen, dy lower, with its title.</summary>
		public void DrawWindow(Graphics g, int w, int h, int type, string title, int dy)
		{
			int x = 120 - w / 2;
			int y = 128 - h / 2 + dy;
			g.SetColor(Graphics.GetColorOfRGB(255, 241, 214));
			g.FillRect(x, y, w, h);
			g.SetColor(Graphics.GetColorOfRGB(120, 72, 40));
			g.DrawRect(x, y, w - 1, h - 1);
			g.FillRect(x, y, w, 18);
			g.SetColor(Graphics.GetColorOfRGB(250, 250, 250));
			g.DrawString(title, 120, y + 3, 2);
		}

		public void DrawBox(Graphics g, int left, int top, int right, int bottom)
		{
			DrawBox(g, left, top, right, bottom, 0);
		}

		/// <summary>The inner box from (left, top) to (right, bottom), dy lower.</summary>
		public void DrawBox(Graphics g, int left, int top, int right, int bottom, int dy)
		{
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(left, top + dy, right - left, bottom - top);
			g.SetColor(Graphics.GetColorOfRGB(200, 170, 140));
			g.DrawRect(left, top + dy, right - left - 1, bottom - top - 1);
		}

		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img, int frame)
		{
			seb.Draw(g, x, y, new Image[] {img}, frame);
		}

		/// <summary>
		/// A sprite at sx/1000 and sy/1000 of its size (the menus' open animation); the
		/// framework's Seb has no scaled draw, so it is drawn at its size.
		/// </summary>
		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int sx, int sy)
		{
			seb.Draw(g, x, y, imgs, frame);
		}

		public void DrawNumImage(Graphics g, int font, long value, int x, int y)
		{
			DrawNumImage(g, font, value, x, y, 0, 1);
		}

		/// <summary>
		/// A number in digit font font (the renderer writes it as text), at least fig digits, at
		/// the anchor given.
		/// </summary>
		public void DrawNumImage(Graphics g, int font, long value, int x, int y, int fig, int anchor)
		{
			g.DrawString(value.ToString().PadLeft(fig, '0'), x, y, anchor);
		}

		/// <summary>A number with thousands separators.</summary>
		public void DrawNumImageComma(Graphics g, int font, long value, int x, int y, int fig, int space, int anchor)
		{
			g.DrawString(CommaSeparate(value), x, y, anchor);
		}

		/// <summary>An amount of money in the currency set (outside Japanese).</summary>
		public void DrawMoney_en(Graphics g, int font, long value, int x, int y, int fig, int space, int anchor)
		{
			g.DrawString(MyFormBase.YEN("円", value), x, y, anchor);
		}

		public void DrawMoney_en(Graphics g, int font, long value, int x, int y, int fig, int space, int anchor, bool unit)
		{
			DrawMoney_en(g, font, value, x, y, fig, space, anchor);
		}

		/// <summary>An amount given in units of 10000 yen, in the currency set.</summary>
		public void DrawMoneyK_en(Graphics g, int font, long value, int x, int y, int fig, int space, int anchor, bool unit)
		{
			g.DrawString(MyFormBase.YEN("万円", value), x, y, anchor);
		}

		/// <summary>A scroll bar of w x h: pos of max, page rows seen at once.</summary>
		public void DrawVerticalScroll2(Graphics g, int x, int y, int w, int h, int pos, int max, int page)
		{
			g.SetColor(Graphics.GetColorOfRGB(200, 170, 140));
			g.FillRect(x, y, w, h);
			int bar = (max <= 0) ? h : h * page / (max + page);
			int by = (max <= 0) ? 0 : (h - bar) * pos / max;
			g.SetColor(Graphics.GetColorOfRGB(120, 72, 40));
			g.FillRect(x, y + by, w, bar);
		}

		/// <summary>The scroll bar of the clerk stock: pos of max pages.</summary>
		public void DrawVerticalScroll3(Graphics g, int x, int y, int w, int h, int pos, int max, int page)
		{
			DrawVerticalScroll2(g, x, y, w, h, pos, max, page);
		}

		/// <summary>A speech bubble with str centred on (x, y).</summary>
		public void Draw_fukidashi(Graphics g, string str, int x, int y)
		{
			int w = g.GetFont(null).StringWidth(str) + 12;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(x - w / 2, y - 10, w, 20);
			g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
			g.DrawRect(x - w / 2, y - 10, w - 1, 19);
			g.DrawString(str, x, y - 6, 2);
		}

		/// <summary>
		/// A command button: highlighted when active, with the blinking cursor while its form is
		/// on top.
		/// </summary>
		public void DrawCommand(Graphics g, string str, int x, int y, int anchor, bool active, int margin, bool cursor, MyFormBase form, int loop)
		{
			int w = g.GetFont(null).StringWidth(str);
			int left = (anchor & 2) != 0 ? x - w / 2 : ((anchor & 4) != 0 ? x - w : x);
			if (active)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 187, 76));
				g.FillRect(left - margin, y - margin, w + margin * 2, 14 + margin * 2);
			}
			g.SetColor(Graphics.GetColorOfRGB(92, 51, 31));
			g.DrawString(str, x, y, anchor);
			if (cursor && IsTopForm(form) && loop % 20 < 14)
			{
				resCom_.seb[29].Draw(g, left - margin - 4, y + 6, resCom_.img, -1);
			}
		}

		/// <summary>Part i of n equal parts of x1..x2, less margin at each end: {left, right}.</summary>
		public int[] GetEvenlyDivisionArea(int x1, int x2, int n, int i, int margin)
		{
			int w = (x2 - x1) / n;
			return new int[] {x1 + w * i + margin, x1 + w * (i + 1) - margin};
		}

		// ---- sub-window effects: numbers that fly up and fade on a window

		/// <summary>
		/// A number rising at x = label: it waits delay frames, then moves from posY (1/1000 px)
		/// with speed v and acceleration a until it stops, and fades out over move frames once
		/// fade frames have passed since it set off.
		/// </summary>
		private class EffectSubWin
		{
			public int cnt_, delay_, move_, fade_, x_, y_, v_, a_;
			public string text_;
		}

		public void AddEffectMDevFinish(int delay, int move, int fade, int label, int destY, int v, int a, int posY, int value)
		{
			AddEffectSubWin(delay, move, fade, label, destY, v, a, posY, (value >= 0 ? "+" : "") + value);
		}

		/// <summary>The same for an amount of money, in the currency set.</summary>
		public void AddEffectMDevFinishEnMoney(int delay, int move, int fade, int label, int destY, int v, int a, int posY, int value)
		{
			AddEffectSubWin(delay, move, fade, label, destY, v, a, posY, (value >= 0 ? "+" : "-") + MyFormBase.YEN("円", System.Math.Abs(value)));
		}

		private void AddEffectSubWin(int delay, int move, int fade, int label, int destY, int v, int a, int posY, string text)
		{
			EffectSubWin e = new EffectSubWin();
			e.delay_ = delay;
			e.move_ = move;
			e.fade_ = fade;
			e.x_ = label;
			e.y_ = posY;
			e.v_ = v;
			e.a_ = a;
			e.text_ = text;
			effects_.Add(e);
		}

		/// <summary>One frame of the effects; an effect ends when it has faded out.</summary>
		public void UpdateEffectSubWin()
		{
			for (int i = effects_.Count - 1; i >= 0; i--)
			{
				EffectSubWin e = effects_[i];
				e.cnt_++;
				if (e.cnt_ <= e.delay_)
				{
					continue;
				}
				if (e.v_ != 0)
				{
					e.y_ += e.v_;
					int v = e.v_ + e.a_;
					e.v_ = (v > 0) == (e.v_ > 0) ? v : 0;
				}
				if (e.cnt_ >= e.delay_ + e.fade_ + e.move_)
				{
					effects_.RemoveAt(i);
				}
			}
		}

		public void DrawEffectSubWin(Graphics g)
		{
			foreach (EffectSubWin e in effects_)
			{
				if (e.cnt_ <= e.delay_)
				{
					continue;
				}
				int alpha = 255;
				if (e.cnt_ > e.delay_ + e.fade_)
				{
					alpha = 255 * (e.delay_ + e.fade_ + e.move_ - e.cnt_) / e.move_;
				}
				g.SetRenderMode(1, alpha, 255 - alpha);
				g.SetColor(MyFormBase.SC_WINDOW_RED);
				g.DrawString(e.text_, e.x_, e.y_ / 1000, 4);
				g.SetRenderMode(0, 255, 0);
			}
		}

		public TitleForm frmTitle_;
		public GameForm frmGame_;
		public MiniGameForm frmMiniGame_;

		/// <summary>Makes the title, game and mini-game forms (after the tables are loaded).</summary>
		public void CreateForms()
		{
			frmTitle_ = new TitleForm();
			frmGame_ = new GameForm();
			frmMiniGame_ = new MiniGameForm();
		}

		/// <summary>
		/// Runs event id: its row in events_ names the window and its text (a talk, an event card,
		/// a news page or a system notice), filled from the tab-separated arg. The window is
		/// pushed at once, so of several events run in a row the last is seen first. The event is
		/// recorded as run, and its window returned.
		/// </summary>
		public SubForm ExecEvent(int id, string arg, string arg2)
		{
			string[] ev = StringUtil.Split(events_[id], "\t");
			SubForm sf;
			if (ev[0] == "talk")
			{
				sf = SubForm.MakeTalkForm(JInteger.ParseInt(ev[1]), arg);
			}
			else if (ev[0] == "news")
			{
				sf = SubForm.MakeNews(JInteger.ParseInt(ev[1]), arg);
			}
			else if (ev[0] == "system")
			{
				sf = SubForm.MakeSystemDialog(JInteger.ParseInt(ev[1]), arg);
			}
			else
			{
				sf = SubForm.MakeEvent(ev[1], arg, id);
			}
			SetAlreadyEvent(id);
			Push(sf);
			return sf;
		}

		public SubForm ExecEvent(int id)
		{
			return ExecEvent(id, null, null);
		}

		/// <summary>
		/// Removes every menu window wherever it sits in the form stack; the window a menu has
		/// just opened stays.
		/// </summary>
		public bool RemoveAllMenuForms()
		{
			FormManager fm = FormManager.GetInstance();
			foreach (FormBase f in fm.GetForms())
			{
				SubForm sf = f as SubForm;
				if (sf != null && sf.IsMenu())
				{
					fm.Remove(sf);
				}
			}
			return true;
		}
	}
}
