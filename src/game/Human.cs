using java.util;

namespace game
{
	/// <summary>
	/// A person: a clerk or a guest on a store's map, or the figure a window draws.
	/// </summary>
	public class Human
	{
		public int frame;					//	アニメーションのフレーム
		public int data_index = -1;			//	店員ID、お客さんID、-1はなし
		public int map_id;					//	いる店のスロット
		public int jobInfo_;				//	店員の担当 1:ﾎｰﾙ 2:ｷｯﾁﾝ

		// 台本のコマンド {コマンド, 値}
		public const int CMD_FLAG_OFF = 0;		//	フラグを下ろす
		public const int CMD_REGIST_CHAIR = 1;	//	テーブル(値)の椅子を確保する
		public const int CMD_CHANGE_SEB = 2;	//	絵を変える
		public const int CMD_CHANGE_STATE = 3;	//	状態を変える

		public Vector script_ = new Vector();	//	これからする行動 int[]{コマンド, 値}
		public Vector older_menu = new Vector();	//	出された料理 int[]{メニューID, 数}
		public SetMath use_tableSetMath;		//	座っているテーブル

		public void ClearScript()
		{
			script_.RemoveAllElements();
		}

		public void AddCommandFlagOff( int flag )
		{
			script_.AddElement( new int[]{ CMD_FLAG_OFF, flag } );
		}

		/**
		* hの座っているテーブルの椅子を確保するコマンド
		*/
		public void Proc_registPartChair( Human h )
		{
			script_.AddElement( new int[]{ CMD_REGIST_CHAIR, h.use_tableSetMath.index } );
		}

		public void AddCommandChangeSeb( int seb )
		{
			script_.AddElement( new int[]{ CMD_CHANGE_SEB, seb } );
		}

		public void AddCommandChangeState( int state )
		{
			script_.AddElement( new int[]{ CMD_CHANGE_STATE, state } );
		}
	}
}
