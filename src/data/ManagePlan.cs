/*
 * Holds one management plan that a store leader can order, with table fields plus saved progress.
 * ChangeState moves a plan from hidden to open. DecideLeaderInstruct pays, unless a selection
 * screen takes the payment, ties the plan to a store and starts a countdown of term hours at 450
 * steps each. Update_acting counts down once per step, and at zero it frees the store and reopens
 * the plan. SetMinCost fills the cheapest price for the list, and GetSelectType and GetEndType
 * pick the screens shown before and after.
 */
using java.lang;
using java.io;
using bririlin.unity.util;
using main;

namespace data
{
	public class ManagePlan : BaseData
	{
		// task_ごとの名前: 2 出店、3 改装、4 移転、8 求人(指名)、10 イベント(お客さんを招く)、11 求人、12 増築
		public static readonly string[] TASK_NAME = {
			"宣伝", "研修", "出店", "改装", "移転", "調査", "仕入れ",
			"休業", "求人", "新メニュー", "イベント", "求人", "増築"
		};

		public string name_;				//	名前
		public int icon_;					//	アイコン
		public int cost_;					//	費用
		public int task_;					//	実施内容
		public int taskOpt_obj_;			//	実施内容の対象(task 8は店員ID、10はお客さんID)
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
			// A null acting_dataAry is written as count -1 so that Deserialize can restore null
			// rather than an empty array.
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
			// Reset first so that a count of -1 leaves null, matching what Serialize wrote.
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

		// -------------------------
		public const int STATE_HIDE = 0;			//	未公開
		public const int STATE_OPEN = 1;			//	選択可能
		public const int STATE_ACTING = 2;			//	実施中
		public const int ACTING_CNT_HOUR = 450;		//	1時間のコマ (1日10800)
		public const int ROW_REPORT = 3;			//	支払いのレポートの項目 (投資)
		// -------------------------

		/**
		* 状態の変更: 未公開から選べるようになった時は新規
		*/
		public void ChangeState( int state )
		{
			// Only the step from hidden to open sets new_. Going back from acting to open does not
			// mark the plan again.
			if(state_==STATE_HIDE && state==STATE_OPEN)
			{
				new_ = true;
			}
			state_ = state;
		}

		/**
		* 実施の前に選ぶ画面(SubFormの種類)、なしは-1
		* 2 出店、4 移転、12 増築は場所(52)、3 改装はレイアウト(62)。費用はその画面で払う
		*/
		public int GetSelectType()
		{
			switch(task_)
			{
			case 2:
			case 4:
			case 12:
				return 52;
			case 3:
				return 62;
			}
			return -1;
		}

		/**
		* 実施が終わった時に開く画面(SubFormの種類)、なしは-1
		* 3 改装(72)、2 出店(73)、4 移転(74)、12 増築(75)、8と11 求人(78)、10 御老公のメニュー指定(79)。
		* mplan_indexにこの計画を入れる
		*/
		public int GetEndType()
		{
			switch(task_)
			{
			case 3:
				return 72;
			case 2:
				return 73;
			case 4:
				return 74;
			case 12:
				return 75;
			case 8:
			case 11:
				return 78;
			case 10:
				return 79;
			}
			return -1;
		}

		/**
		* 店長の指示の決定: storeIndexの店で実施を始める
		* @return 1:決定した 2:資金が足りない
		*/
		public int DecideLeaderInstruct( int storeIndex )
		{
			AppData apdat = AppData.GetInstance();
			// Plans without a selection screen pay here, and plans with one leave payment to that
			// screen. Money is checked before spending, so a shortfall changes nothing and returns
			// 2.
			if(GetSelectType()==-1)
			{
				if(apdat.save_.lngs[0] < cost_)
				{
					return 2;
				}
				apdat.SubMoney( cost_, ROW_REPORT );
			}
			// 増築の店は場所の画面で決まっている
			if(task_!=12)
			{
				taskOpt_storeNumber_ = storeIndex;
			}
			PlayerData.GetInstance().now_store[storeIndex].acting_leaderInstructId_ = id_;
			// For example, a term of 3 hours gives 1350 calls of Update_acting.
			acting_cnt = term_*ACTING_CNT_HOUR;
			ChangeState( STATE_ACTING );
			return 1;
		}

		/**
		* 実施の1コマ (時間が1日10800回呼ぶ)。終わった時にtrue: 店の指示を外し、また選べるようにする
		*/
		public bool Update_acting()
		{
			// A plan that is not acting, or is already at zero, returns false without changing
			// anything.
			if(state_!=STATE_ACTING || acting_cnt <= 0)
			{
				return false;
			}
			acting_cnt--;
			if(acting_cnt > 0)
			{
				return false;
			}
			PlayerData p_data = PlayerData.GetInstance();
			// Every store pointing at this plan is cleared, not only the one in
			// taskOpt_storeNumber_.
			for(int loop1=0; loop1<p_data.now_store.Length; loop1++)
			{
				if(p_data.now_store[loop1]!=null && p_data.now_store[loop1].acting_leaderInstructId_==id_)
				{
					p_data.now_store[loop1].acting_leaderInstructId_ = -1;
				}
			}
			ChangeState( STATE_OPEN );
			return true;
		}

		/**
		* 一覧に出す最低の費用(temp_minCost_): 場所やレイアウトを選ぶ計画は、storeIndexの店で選べる一番安いもの
		*/
		public void SetMinCost( int storeIndex )
		{
			AppData apdat = AppData.GetInstance();
			PlayerData p_data = PlayerData.GetInstance();
			int min = -1;
			// For opening and moving, each location the player does not already own is priced at
			// its cost for its current extend_num, and a move costs half. For example, a cost of
			// 8000 gives 4000 for a move.
			if(task_==2 || task_==4)
			{
				//	持っていない場所の出店費用、移転は半額
				for(int loop1=0; loop1<apdat.store_.Length; loop1++)
				{
					Store store = apdat.store_[loop1];
					if(System.Array.IndexOf( p_data.now_store, store ) != -1)continue;
					int pay = store.cost_[store.extend_num];
					if(task_==4)pay /= 2;
					if(min==-1 || pay < min)min = pay;
				}
			}
			else if(task_==12)
			{
				//	増築できる店の次の増築費用
				for(int loop1=0; loop1<p_data.now_store.Length; loop1++)
				{
					Store store = p_data.now_store[loop1];
					// Stores already extended twice are skipped, and the next extension's price is
					// at index extend_num+1.
					if(store==null || store.extend_num >= 2)continue;
					int pay = store.cost_[store.extend_num+1];
					if(min==-1 || pay < min)min = pay;
				}
			}
			else if(task_==3)
			{
				//	今と違うレイアウトの費用
				Store store = p_data.now_store[storeIndex];
				int[] now = { store.root_floor_, store.root_regi_, store.root_wall_ };
				for(int loop1=0; loop1<apdat.layout_.Length; loop1++)
				{
					Layout lay = apdat.layout_[loop1];
					// now is indexed by lay.part_ in the order root_floor_, root_regi_,
					// root_wall_, so a layout equal to the one in place is skipped.
					if(lay.root_index_==now[lay.part_])continue;
					if(min==-1 || lay.cost_ < min)min = lay.cost_;
				}
			}
			// With nothing to choose from, or for any other task, the plan's own cost_ is shown.
			temp_minCost_ = min==-1 ? cost_ : min;
		}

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
