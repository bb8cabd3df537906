namespace form
{
	public partial class MyFormBase
	{
		/// <summary>Pushes a message window with the text and an OK button.</summary>
		public bool Push(string text)
		{
			return Push(SubForm.MakeDialog(text));
		}
	}
}
