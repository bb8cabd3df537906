using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class Job : BaseData
	{
		// -------------------------
		public const int LVUP_NUM = 30;			//	職業LVの合計がこの値でパラメータの成長が最大になる
		// -------------------------

		public static bool JOBCHANGE_ALLOK = false;		//	デバッグ: 条件なしで転職できる

		public string name_;					//	名前
		public int state_;						//	0:未発見(非表示) 1:発見
		public int[] learn_skillId;				//	[0]固有スキル、[n-1]LVnで覚えるスキル、-1なし
		public int[] exp_lv_;					//	各LVで次のLVまでに必要な経験値
		public int[] clerkParam_rate_;			//	パラメータ倍率(%)
		public int[] clerkLvUp_bonus_;			//	LVアップ毎のパラメータ加算
		public int[][] human_img_;				//	[性別][3] 表示画像、-1は顔画像
		public int[][] termJobChange_;			//	転職条件 {職業ID, LV}
		public bool temp_possibleJobChange;		//	SetPossibleJobChangeの結果

		public Job()
		{
		}

		public Job( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, state, flag, learn skills (5, a,b,..), exp per level (6), param rate (4),
		// level-up bonus (4), images of sex 0 (3), images of sex 1 (3), conditions "job,lv&job,lv"
		// (may be empty).
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			state_ = JInteger.ParseInt(wval[idx++]);
			flag_ = JInteger.ParseInt(wval[idx++]);
			learn_skillId = ParseInts( wval[idx++] );
			exp_lv_ = ParseInts( wval[idx++] );
			clerkParam_rate_ = ParseInts( wval[idx++] );
			clerkLvUp_bonus_ = ParseInts( wval[idx++] );
			human_img_ = new int[2][];
			human_img_[0] = ParseInts( wval[idx++] );
			human_img_[1] = ParseInts( wval[idx++] );
			string wkA = wval[idx++];
			if(StringEx.Length(wkA)==0)
			{
				termJobChange_ = new int[0][];
			}
			else
			{
				string[] wA = StringUtil.Split( wkA, "&" );
				termJobChange_ = new int[wA.Length][];
				for (int loop1 = 0;loop1<wA.Length;loop1++)
				{
					termJobChange_[loop1] = ParseInts( wA[loop1] );
				}
			}
		}

		/**
		* 転職先候補のセット: 条件の職業LVを全て満たす職業
		*/
		public static void SetPossibleJobChange( ClerkData clerk )
		{
			main.AppData apdat = main.AppData.GetInstance();
			for(int loop1=0; loop1<apdat.job_.Length; loop1++)
			{
				Job job = apdat.job_[loop1];
				job.temp_possibleJobChange = true;
				for(int loop2=0; loop2<job.termJobChange_.Length; loop2++)
				{
					if(clerk.job_lv_[job.termJobChange_[loop2][0]] < job.termJobChange_[loop2][1])
					{
						job.temp_possibleJobChange = false;
						break;
					}
				}
			}
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			StreamUtil.WriteShort( os, (short)state_);
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
		}

		// -------------------------
		public const int JOB_SHEF = 5;			//	シェフ
		public const int LV_MAX = 5;			//	職業LVの最大 (固有スキルを覚える)
		// -------------------------

		/**
		* シェフマスター: シェフのLVを最大にした店員
		*/
		public static bool Ch5ShefMaster( ClerkData clerk )
		{
			return clerk.job_lv_[JOB_SHEF] >= LV_MAX;
		}
	}
}
