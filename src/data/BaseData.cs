namespace data
{
	public class BaseData
	{
		public int id_;
		public int flag_;

		public BaseData()
		{
		}

		/// <summary>
		/// True when any bit of the mask is set in flag_, not only when all of them are set.
		/// </summary>
		public bool Check( int bit )
		{
			return (flag_ & bit) != 0;
		}
	}
}
