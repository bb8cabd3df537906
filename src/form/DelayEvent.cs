namespace form
{
	/// <summary>
	/// The type of SubForm.delayEvent_, an event kept to run later; no code sets or runs one.
	/// </summary>
	public class DelayEvent
	{
	}
}
