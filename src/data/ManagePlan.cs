using java.lang;
using java.io;
using bririlin.unity.util;

namespace data
{
	public class ManagePlan : BaseData
	{
		// task_ごとの名前: 2 出店、3 改装、4 移転、8 求人(指名)、11 求人、12 増築
		public static readonly string[] TASK_NAME = {
			"宣伝", "研修", "出店", "改装", "移転", "調査", "仕入れ",
			"休業", "求人", "新メニュー", "イベント", "求人", "増築"
		};

		public string name_;				//	名前
		public int icon_;					//	アイコン
		public int cost_;					//	費用
		public int task_;					//	実施内容
		public int taskOpt_obj_;			//	実施内容の対象(task 8は店員ID)
		public int term_;					//	期間(時間)
		public int nextState_fail_;			//	失敗した時の次の状態
		public string explain_;				//	説明
		public int state_;					//	0:未公開 1:選択可能
		public bool new_;					//	新規かどうか
		public int temp_minCost_;			//	最低の費用(一時)
		public int acting_cnt;				//	実施の残り(1日10800)
		public int taskOpt_storeNumber_;	//	実施する店のスロット
		public int[] acting_dataAry;		//	実施の内容(出店先など)、なしはnull

		public ManagePlan()
		{
		}

		public ManagePlan( int no, string src )
		{
			Load( no, src );
		}

		//	データロード
		// Columns: id, name, icon, cost, task, task target, term (hours), state on failure, state,
		// explain.
		public void Load( int no, string src )
		{
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ = JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			icon_ = JInteger.ParseInt(wval[idx++]);
			cost_ = JInteger.ParseInt(wval[idx++]);
			task_ = JInteger.ParseInt(wval[idx++]);
			taskOpt_obj_ = JInteger.ParseInt(wval[idx++]);
			term_ = JInteger.ParseInt(wval[idx++]);
			nextState_fail_ = JInteger.ParseInt(wval[idx++]);
			state_ = JInteger.ParseInt(wval[idx++]);
			explain_ = wval[idx++];
		}

		//	データの保存
		public void Serialize( OutputStream os )
		{
			StreamUtil.WriteShort( os, (short)state_);
			StreamUtil.WriteBoolean( os, new_);
			StreamUtil.WriteInt( os, acting_cnt);
			StreamUtil.WriteShort( os, (short)taskOpt_storeNumber_);
			int num = acting_dataAry == null ? -1 : acting_dataAry.Length;
			StreamUtil.WriteShort( os, (short)num);
			for(int loop1=0; loop1<num; loop1++)
			{
				StreamUtil.WriteInt( os, acting_dataAry[loop1]);
			}
		}

		//	データの展開
		public void Deserialize( InputStream stream )
		{
			state_ = StreamUtil.ReadShort( stream );
			new_ = StreamUtil.ReadBoolean( stream );
			acting_cnt = StreamUtil.ReadInt( stream );
			taskOpt_storeNumber_ = StreamUtil.ReadShort( stream );
			int num = StreamUtil.ReadShort( stream );
			acting_dataAry = null;
			if(num >= 0)
			{
				acting_dataAry = new int[num];
				for(int loop1=0; loop1<num; loop1++)
				{
					acting_dataAry[loop1] = StreamUtil.ReadInt( stream );
				}
			}
		}
	}
}
