namespace data
{
	/// <summary>
	/// ManagePlan's member that names SubForm: out of the build until SubForm joins it.
	/// </summary>
	public partial class ManagePlan
	{
		/**
		* 実施の前に選ぶ画面 (場所、レイアウト)、なしはnull
		*/
		public form.SubForm SelectLeaderInstruct()
		{
			int type = GetSelectType();
			if(type==-1)
			{
				return null;
			}
			return new form.SubForm( type );
		}
	}
}
