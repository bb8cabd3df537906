// Stand-in for the framework's form (bririlin.unity.form.FormBase): one screen or window on the
// FormManager's stack, with its id; the game's forms override what they do.
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	public class FormBase
	{
		private int id_;

		public FormBase(int id) { id_ = id; }

		public int GetId() { return id_; }

		/// <summary>Called when the form is pushed.</summary>
		public virtual bool Init() { return true; }
		/// <summary>Called each frame while the form is on top.</summary>
		public virtual bool Update() { return true; }
		/// <summary>Called each frame for every form, bottom to top.</summary>
		public virtual void Draw(Graphics g) { }

		/// <summary>A touch value (field | payload) of the form; the base has no fields.</summary>
		public virtual int GetTouchValue(int type, int index) { return 0; }
		/// <summary>A touch on an area of value type | value; the base has no fields.</summary>
		public virtual void SetTouchValue(int type, int value) { }
		/// <summary>A touch on an area: false stops its handling.</summary>
		public virtual bool OnTouchEvent(TouchEvent e) { return true; }
	}
}
