/*
 * Moves clerks between places through PutClerk, which updates the slot arrays or the staff-room
 * list and keeps apdat.hm in step through its AddClerk and RemoveClerk. Each public move then
 * calls SetClerkBelongStoreId to rebuild every nowStoreIndex from the slots. Payroll runs in
 * order: SetClerkWorkMonth marks months, GetSalaryPay totals them, and ResetClerkWorkMonthNum
 * books the pay and clears the marks.
 */
using java.lang;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;

namespace data
{
	/// <summary>
	/// PlayerData's members for the staff: placing clerks in the stores' kitchen and hall slots or
	/// the staff room, hiring, payday and the stores' figures from their clerks.
	/// Places are (store slot, area, index): area 1 kitchen, 2 hall, 5 staff room (store -1).
	/// </summary>
	public partial class PlayerData
	{
		// -------------------------
		public const int AREA_KITCHEN = 1;
		public const int AREA_HALL = 2;
		public const int AREA_STOCK = 5;
		// -------------------------

		public int jobMaster_clerkId = -1;		//	転職長が会いに来る店員 (職業LVが最大になった)、なしは-1

		/**
		* つかんでいる店員を離す
		*/
		public void ClearCatchClerk()
		{
			s1_clerkId = -1;
			s1_page = 0;
			s1_page2 = 0;
			s1_aryIndex = 0;
		}

		/**
		* つかんでいる店員(s1_*)を場所(storeIndex, area, index)に移し、そこにいた店員clerkId(-1はなし)を
		* つかんでいた店員の元の場所に移す
		*/
		public void Proc_clerkChange( int storeIndex, int area, int index, int clerkId )
		{
			int catchId = s1_clerkId;
			// Dropping a clerk back on itself does nothing.
			if( catchId == clerkId )return;
			// The clerk at the target goes first to the caught clerk's old place, then the caught
			// clerk goes to the target, so the two swap. With clerkId -1, the old place is simply
			// emptied.
			PutClerk( s1_page, s1_page2, s1_aryIndex, catchId, clerkId );
			PutClerk( storeIndex, area, index, clerkId, catchId );
			SetClerkBelongStoreId();
		}

		/**
		* 店の枠の店員clerkIdを控室に移す。控室の店員はそのまま
		*/
		public void Proc_clerkStock( int storeIndex, int area, int index, int clerkId )
		{
			if( area == AREA_STOCK )return;
			PutClerk( storeIndex, area, index, clerkId, -1 );
			PutClerk( -1, AREA_STOCK, 0, -1, clerkId );
			SetClerkBelongStoreId();
		}

		// 場所にいる店員oldIdを店員newIdに替える(-1はなし)。店では担当とマップも替える。控室は順番を保たず後ろに入れる
		void PutClerk( int storeIndex, int area, int index, int oldId, int newId )
		{
			AppData apdat = AppData.GetInstance();
			if( area == AREA_STOCK )
			{
				if( oldId != -1 )clerks_stock.Remove( new JInteger( oldId ) );
				if( newId != -1 )
				{
					clerks_stock.AddElement( new JInteger( newId ) );
					apdat.hm.RemoveClerk( newId );
				}
				return;
			}
			Store store = now_store[storeIndex];
			int[] slots = area == AREA_KITCHEN ? store.clerk_kitchen : store.clerk_hall;
			slots[index] = newId;
			if( newId == -1 )
			{
				// Only an emptied slot takes oldId off apdat.hm. When a clerk replaces it, the
				// paired PutClerk call places oldId elsewhere.
				apdat.hm.RemoveClerk( oldId );
				return;
			}
			ClerkData clerk = apdat.clerkData_[newId];
			// jobInfo_ becomes 2 in the kitchen and 1 in the hall, and it is passed to
			// apdat.hm.AddClerk with the store slot.
			clerk.jobInfo_ = area == AREA_KITCHEN ? 2 : 1;
			apdat.hm.AddClerk( storeIndex, clerk.jobInfo_, newId );
		}

		/**
		* 店員の今の店(nowStoreIndex)を店の枠から求める。どの店にもいなければ-1(控室)
		*/
		public void SetClerkBelongStoreId()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < clerks.Size(); loop1++ )
			{
				// Everyone starts at -1, so a clerk found in no slot ends up counted as in the
				// staff room.
				apdat.clerkData_[((JInteger)clerks.ElementAt( loop1 )).IntValue()].nowStoreIndex = -1;
			}
			for( int loop1 = 0; loop1 < now_store.Length; loop1++ )
			{
				Store store = now_store[loop1];
				if( store == null )continue;
				for( int loop2 = 0; loop2 < store.clerk_kitchen.Length; loop2++ )
				{
					if( store.clerk_kitchen[loop2] != Store.SLOT_NONE )apdat.clerkData_[store.clerk_kitchen[loop2]].nowStoreIndex = loop1;
				}
				for( int loop2 = 0; loop2 < store.clerk_hall.Length; loop2++ )
				{
					if( store.clerk_hall[loop2] != Store.SLOT_NONE )apdat.clerkData_[store.clerk_hall[loop2]].nowStoreIndex = loop1;
				}
			}
		}

		/**
		* 店の値を配置した店員から求める: ﾎｰﾙの速度、魅力とｷｯﾁﾝの調理、研究の評価値(スキル込み)の平均と、
		* ﾎｰﾙが一度に運べる皿(まとめ運びスキル)の合計
		*/
		public void RefreshStoreParam()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < now_store.Length; loop1++ )
			{
				Store store = now_store[loop1];
				if( store == null )continue;
				// Hall clerks add speed and charm, and kitchen clerks add cook and study, all
				// taken from GetEvaParam.
				int[] sum = new int[store.clerkParam_.Length];
				int hallNum = 0;
				int kitNum = 0;
				store.carryNum_ = 0;
				for( int loop2 = 0; loop2 < store.clerk_hall.Length; loop2++ )
				{
					if( store.clerk_hall[loop2] == Store.SLOT_NONE )continue;
					ClerkData clerk = apdat.clerkData_[store.clerk_hall[loop2]];
					int[] eva = clerk.GetEvaParam();
					sum[ClerkData.PARAM_SPEED] += eva[ClerkData.PARAM_SPEED];
					sum[ClerkData.PARAM_CHARM] += eva[ClerkData.PARAM_CHARM];
					store.carryNum_ += clerk.GetDishCarryNum();
					hallNum++;
				}
				for( int loop2 = 0; loop2 < store.clerk_kitchen.Length; loop2++ )
				{
					if( store.clerk_kitchen[loop2] == Store.SLOT_NONE )continue;
					int[] eva = apdat.clerkData_[store.clerk_kitchen[loop2]].GetEvaParam();
					sum[ClerkData.PARAM_COOK] += eva[ClerkData.PARAM_COOK];
					sum[ClerkData.PARAM_STUDY] += eva[ClerkData.PARAM_STUDY];
					kitNum++;
				}
				for( int loop2 = 0; loop2 < sum.Length; loop2++ )
				{
					// Speed and charm divide by the hall count and the rest by the kitchen count,
					// using integer division. For example, hall speeds 50 and 35 give 42, and a
					// side with no clerks gives 0.
					int num = (loop2 == ClerkData.PARAM_SPEED || loop2 == ClerkData.PARAM_CHARM) ? hallNum : kitNum;
					store.clerkParam_[loop2] = num == 0 ? 0 : sum[loop2] / num;
				}
			}
		}

		/**
		* 採用: 見つけた店員にして(新規)、雇っている店員と控室に入れる
		*/
		public void AddNewClerk( int clerkId )
		{
			ClerkData clerk = AppData.GetInstance().clerkData_[clerkId];
			clerk.ChangeState( ClerkData.STATE_FINDED );
			clerk.nowStoreIndex = -1;
			// The clerk goes into both lists, and SetClerkRestroomToStore later takes it out of
			// the staff room.
			clerks.AddElement( new JInteger( clerkId ) );
			clerks_stock.AddElement( new JInteger( clerkId ) );
		}

		/**
		* 採用した控室の店員を、職業に合う空いた枠(ｷｯﾁﾝの職業はｷｯﾁﾝ、他はﾎｰﾙ)のある最初の店に配置する
		*/
		public void SetClerkRestroomToStore( ClerkData clerk )
		{
			// BitUtil.Check on the job's flag_ with 2 chooses the kitchen over the hall.
			bool kitchen = BitUtil.Check( clerk.job_.flag_, 2 );
			for( int loop1 = 0; loop1 < now_store.Length; loop1++ )
			{
				Store store = now_store[loop1];
				if( store == null )continue;
				// Takes the first empty slot in the first store that has one. If no store has
				// room, the clerk stays in the staff room. nowStoreIndex is set directly here
				// instead of through SetClerkBelongStoreId.
				int slot = System.Array.IndexOf( kitchen ? store.clerk_kitchen : store.clerk_hall, Store.SLOT_NONE );
				if( slot == -1 )continue;
				PutClerk( -1, AREA_STOCK, 0, clerk.id_, -1 );
				PutClerk( loop1, kitchen ? AREA_KITCHEN : AREA_HALL, slot, -1, clerk.id_ );
				clerk.nowStoreIndex = loop1;
				return;
			}
		}

		// 出勤した月の数 (goWorkMonthNum_は月0..11のビット)
		static int GetWorkMonthNum( ClerkData clerk )
		{
			int num = 0;
			for( int loop1 = 0; loop1 < 12; loop1++ )
			{
				if( BitUtil.Check( clerk.goWorkMonthNum_, 1 << loop1 ) )num++;
			}
			return num;
		}

		/**
		* 月の出勤: 店に配属されている店員にその月(0..11)の出勤を付ける (時間が月末に呼ぶ)
		*/
		public void SetClerkWorkMonth( int month )
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < clerks.Size(); loop1++ )
			{
				ClerkData clerk = apdat.clerkData_[((JInteger)clerks.ElementAt( loop1 )).IntValue()];
				// Clerks in the staff room get no mark for the month and so no pay for it.
				if( clerk.nowStoreIndex == -1 )continue;
				clerk.goWorkMonthNum_ = BitUtil.On( clerk.goWorkMonthNum_, 1 << month );
			}
		}

		/**
		* 今期の給料の総額: 店員ごとの 月給 x 出勤した月の数
		*/
		public int GetSalaryPay()
		{
			AppData apdat = AppData.GetInstance();
			int total = 0;
			for( int loop1 = 0; loop1 < clerks.Size(); loop1++ )
			{
				ClerkData clerk = apdat.clerkData_[((JInteger)clerks.ElementAt( loop1 )).IntValue()];
				// For example, a salary of 2000 with three months marked adds 6000.
				total += clerk.salary_ * GetWorkMonthNum( clerk );
			}
			return total;
		}

		/**
		* 給料を払った後: 払った分をこれまでの支払いに足し、出勤した月を消す
		*/
		public void ResetClerkWorkMonthNum()
		{
			AppData apdat = AppData.GetInstance();
			for( int loop1 = 0; loop1 < clerks.Size(); loop1++ )
			{
				ClerkData clerk = apdat.clerkData_[((JInteger)clerks.ElementAt( loop1 )).IntValue()];
				// Must run after GetSalaryPay, because clearing the marks makes the next total
				// zero.
				clerk.totalSalary_ += clerk.salary_ * GetWorkMonthNum( clerk );
				clerk.goWorkMonthNum_ = 0;
			}
		}

		/**
		* 上下キーで店を選ぶ: 店のないスロットは飛ばす
		*/
		public int SelectMoveStoreIndexUpDown( int index )
		{
			Canvas canvas = Canvas.GetInstance();
			int add = 0;
			if( canvas.CheckKeyRepeat( Canvas.KEY_UP ) )
			{
				// Adding Length - 1 modulo Length steps back by one; with 4 slots, 0 goes to 3.
				add = now_store.Length - 1;
			}
			else if( canvas.CheckKeyRepeat( Canvas.KEY_DOWN ) )
			{
				add = 1;
			}
			if( add == 0 )return index;
			// Takes at most Length steps, so if every store is empty it ends where it began.
			for( int loop1 = 0; loop1 < now_store.Length; loop1++ )
			{
				index = (index + add) % now_store.Length;
				if( now_store[index] != null )break;
			}
			return index;
		}
	}
}
