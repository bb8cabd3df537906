// Stand-in for the framework's form stack (bririlin.unity.ui.FormManager). Each frame the game calls
// Update (the top form's Update) and DrawAllForms (every form's Draw, bottom to top, into the
// screen's Graphics, which records the frame).
using System.Collections.Generic;
using bririlin.unity.form;
using bririlin.unity.surface;

namespace bririlin.unity.ui
{
	public class FormManager
	{
		private static FormManager instance_ = new FormManager();

		private List<FormBase> forms_ = new List<FormBase>();
		private Graphics g_ = new Graphics();

		public static FormManager GetInstance() { return instance_; }

		/// <summary>The screen: what the last DrawAllForms drew.</summary>
		public Graphics GetGraphics() { return g_; }

		/// <summary>Puts f on top and runs its Init; returns what Init returns.</summary>
		public bool Push(FormBase f)
		{
			forms_.Add(f);
			return f.Init();
		}

		/// <summary>Takes the top form off.</summary>
		public bool Pop()
		{
			if (forms_.Count == 0) return false;
			forms_.RemoveAt(forms_.Count - 1);
			return true;
		}

		/// <summary>Takes f off wherever it is in the stack.</summary>
		public bool Remove(FormBase f) { return forms_.Remove(f); }

		/// <summary>The forms, bottom to top.</summary>
		public FormBase[] GetForms() { return forms_.ToArray(); }

		public FormBase GetTopForm() { return forms_.Count == 0 ? null : forms_[forms_.Count - 1]; }

		/// <summary>The form that runs now: the top one.</summary>
		public FormBase GetCurrentForm() { return GetTopForm(); }

		/// <summary>Makes f the only form; with init its Init runs again.</summary>
		public bool ChangeCurrentForm(FormBase f, bool init)
		{
			forms_.Clear();
			forms_.Add(f);
			if (init) f.Init();
			return true;
		}

		public bool RemoveAllForms()
		{
			forms_.Clear();
			return true;
		}

		/// <summary>One frame of the top form; true when there is none.</summary>
		public bool Update()
		{
			FormBase f = GetTopForm();
			return f == null || f.Update();
		}

		/// <summary>Draws every form, bottom to top, on a fresh screen (no texts, no touch areas).</summary>
		public void DrawAllForms()
		{
			g_.Reset();
			GameView.ClearTouches();
			foreach (FormBase f in forms_.ToArray()) f.Draw(g_);
		}
	}
}
