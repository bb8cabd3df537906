using bririlin.unity.ui;

namespace main
{
	public partial class GameMain
	{
		/// <summary>
		/// The start, and the end of a game (the form stack emptied by "quit"): the title form.
		/// </summary>
		partial void ShowTitle()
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
