using UnityEngine;
using bririlin.unity.ui;
using cfg;
using data;
using form;

namespace main
{
	/// <summary>
	/// The game's MonoBehaviour: Unity calls Start once and Update every frame.
	/// </summary>
	public class GameMain : MonoBehaviour
	{
		private static GameMain instance_;

		private FPSCounter fps_ = new FPSCounter();
		private MemoryCounter mem_ = new MemoryCounter();

		public static GameMain GetInstance()
		{
			return instance_;
		}

		void Start()
		{
			instance_ = this;
			AppData.GetInstance().Load();
			StartCoroutine( StreamingData.GetInstance().LoadBanWordData() );
			ShowTitle();
		}

		/// <summary>
		/// One frame of the forms: the top form's Update, then every form drawn with the soft
		/// labels and the counters over them. An empty form stack goes back to the title.
		/// </summary>
		void Update()
		{
			FormManager formMan = FormManager.GetInstance();
			ShowTitle();
			formMan.Update();
			formMan.DrawAllForms();
			Graphics g = formMan.GetGraphics();
			surface.GameView.GetInstance().UpdateEffect();
			surface.GameView.GetInstance().DrawEffect( g );
			MyFormBase.DrawSoftLabel( g );
			if( MyConfig.SHOW_FPS )
			{
				fps_.Update();
				g.DrawString( "FPS:" + fps_.current.ToString( "F1" ), 4, 4 );
			}
			if( MyConfig.SHOW_MEM )
			{
				mem_.Update(1);
				g.DrawString( "MEM:" + (mem_.monoMemory * MemoryCounter.MEMORY_DIVIDER).ToString( "F1" ) + "MB", 4, 20 );
			}
		}

		/// <summary>The orientation the device is held in (the settings' fixed orientation).</summary>
		public int GetOrientation()
		{
			return (int)Screen.orientation;
		}

		/// <summary>
		/// The start, and the end of a game (the form stack emptied by "quit"): the title form.
		/// </summary>
		void ShowTitle()
		{
			AppData apdat = AppData.GetInstance();
			if( apdat.frmTitle_ == null )
			{
				apdat.CreateForms();
			}
			FormManager formMan = FormManager.GetInstance();
			if( formMan.GetTopForm() == null )
			{
				formMan.Push( apdat.frmTitle_ );
			}
		}
	}
}
