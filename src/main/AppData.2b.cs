using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
using form;

namespace main
{
	/// <summary>
	/// AppData's members that name SubForm: the forms around it and the event system.
	/// </summary>
	public partial class AppData
	{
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
