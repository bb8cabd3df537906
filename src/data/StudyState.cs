namespace data
{
	/// <summary>
	/// The values of PlayerData.study_state. A new development can start at NONE or END.
	/// </summary>
	public class StudyState
	{
		public const int NONE = 0;			//	研究していない
		public const int ING = 1;			//	研究中
		public const int FINISH = 2;		//	研究完了、結果のウィンドウを待つ
		public const int END = 4;			//	結果のウィンドウを出した(閉じるとNONE)
	}
}
