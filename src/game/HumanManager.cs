/*
 * Keeps three per-store lists, indexed by store: the clerks, the customers on each store's map,
 * and the dishes served to tables. InitClerks rebuilds every store's clerk list from the store's
 * kitchen and hall slots. AddClerk first removes the same clerk id from all stores, so one clerk
 * stands on at most one map. The static drawing methods form an overload chain. Shorter Draw_clerk
 * overloads fill in sex and face image from AppData's clerk data. The full overload then picks
 * sprite cells from pose, outfit and walk frame.
 */
using java.util;
using bririlin.unity.ui;
using data;
using main;

namespace game
{
	/// <summary>
	/// The people on the stores' maps (the clerks per store slot) and the drawing of a person.
	/// </summary>
	public class HumanManager
	{
		// -------------------------
		public const int POSE_NUM = 20;			//	ポーズの数 (0 立ち、13 上半身、18 調理 ...)
		public const int WALK_FRAME = 8;		//	足踏みの1コマのフレーム数
		// -------------------------

		public Vector[] clerks_s;				//	店ごとのマップの店員(Human)
		public Vector[] humans_s;				//	店ごとのマップのお客さん(Human)
		public Vector[] dishes_s;				//	店ごとのテーブルに出した料理 int[]{テーブル, メニューID}

		public HumanManager()
		{
			// Every store slot gets an empty Vector here, so later indexing by store never meets
			// null.
			clerks_s = new Vector[PlayerData.STORE_MAX];
			humans_s = new Vector[PlayerData.STORE_MAX];
			dishes_s = new Vector[PlayerData.STORE_MAX];
			for( int loop1 = 0; loop1 < clerks_s.Length; loop1++ )
			{
				clerks_s[loop1] = new Vector();
				humans_s[loop1] = new Vector();
				dishes_s[loop1] = new Vector();
			}
		}

		/**
		* 店員を店のマップに置く。他の場所にいればそこから移す
		*/
		public void AddClerk( int storeIndex, int jobInfo, int clerkId )
		{
			RemoveClerk( clerkId );
			Human human = new Human();
			human.data_index = clerkId;
			human.map_id = storeIndex;
			human.jobInfo_ = jobInfo;
			clerks_s[storeIndex].AddElement( human );
		}

		/**
		* 店員をマップから外す
		*/
		public void RemoveClerk( int clerkId )
		{
			for( int loop1 = 0; loop1 < clerks_s.Length; loop1++ )
			{
				// Walking backward keeps the positions still to be checked valid after a removal.
				// Every match is removed, not only the first.
				for( int loop2 = clerks_s[loop1].Size() - 1; loop2 >= 0; loop2-- )
				{
					if( ((Human)clerks_s[loop1].ElementAt( loop2 )).data_index == clerkId )
					{
						clerks_s[loop1].RemoveElementAt( loop2 );
					}
				}
			}
		}

		/**
		* 店の配置から全ての店のマップの店員を作り直す (新規ゲーム、ロードの後)
		*/
		public void InitClerks()
		{
			PlayerData p_data = PlayerData.GetInstance();
			for( int loop1 = 0; loop1 < clerks_s.Length; loop1++ )
			{
				clerks_s[loop1].RemoveAllElements();
				Store store = p_data.now_store[loop1];
				if( store == null )continue;
				for( int loop2 = 0; loop2 < store.clerk_kitchen.Length; loop2++ )
				{
					// Kitchen slots are placed with jobInfo 2 and hall slots with jobInfo 1. Slots
					// holding SLOT_NONE are skipped.
					if( store.clerk_kitchen[loop2] != Store.SLOT_NONE )AddClerk( loop1, 2, store.clerk_kitchen[loop2] );
				}
				for( int loop2 = 0; loop2 < store.clerk_hall.Length; loop2++ )
				{
					if( store.clerk_hall[loop2] != Store.SLOT_NONE )AddClerk( loop1, 1, store.clerk_hall[loop2] );
				}
			}
		}

		/**
		* お客さんを店のマップのテーブルの場所(spot)に座らせる。マップのお客さんの番号
		*/
		public int AddCustomer( int storeIndex, int guestId, SetMath spot )
		{
			Human human = new Human();
			human.data_index = guestId;
			human.map_id = storeIndex;
			human.use_tableSetMath = spot;
			humans_s[storeIndex].AddElement( human );
			// Returns the new customer's position in the store's list, which is the index
			// GetHumanFromId takes.
			return humans_s[storeIndex].Size() - 1;
		}

		/**
		* 店のマップにいるお客さん
		*/
		public Vector GetHumans_s( int storeIndex )
		{
			return humans_s[storeIndex];
		}

		/**
		* 店のマップのindex番目のお客さん
		*/
		public Human GetHumanFromId( int storeIndex, int index )
		{
			return (Human)humans_s[storeIndex].ElementAt( index );
		}

		/**
		* 店(map)のテーブルに料理を出す
		*/
		public void OlderDish( int map, int table, int menuId )
		{
			dishes_s[map].AddElement( new int[]{ table, menuId } );
		}

		public static void Draw_clerk( Graphics g, Human work, int x, int y, int clerkId, int pose, int dir, int jobInfo, bool flg_shadow, Job job )
		{
			Draw_clerk( g, work, x, y, clerkId, pose, dir, jobInfo, flg_shadow, job, AppData.GetInstance().clerkData_[clerkId].sex_ );
		}

		public static void Draw_clerk( Graphics g, Human work, int x, int y, int clerkId, int pose, int dir, int jobInfo, bool flg_shadow, Job job, int sex )
		{
			Draw_clerk( g, work, x, y, clerkId, pose, dir, jobInfo, flg_shadow, job, sex, AppData.GetInstance().clerkData_[clerkId].faceImgId_ );
		}

		/**
		* 店員の絵: 職業jobの服で、体、顔、頭を描く。clerkIdが-1は見本(転職先)
		* jobInfo 2(ｷｯﾁﾝ)は調理場の服のコマ。dir 1:左向き 2:右向き
		*/
		public static void Draw_clerk( Graphics g, Human work, int x, int y, int clerkId, int pose, int dir, int jobInfo, bool flg_shadow, Job job, int sex, int faceImgId )
		{
			ResourceSet res = AppData.GetInstance().resHuman_;
			int[] parts = job.human_img_[sex];
			// Each pose has two outfits (normal, kitchen) with two walk frames each. Example: pose
			// 13, jobInfo 2, frame 8 gives (26+1)*2 + 1 = 55.
			int cell = (pose * 2 + (jobInfo == 2 ? 1 : 0)) * 2 + work.frame / WALK_FRAME % 2;
			if( flg_shadow )
			{
				// The shadow is a 16x4 strip centred under x. It is drawn before the flip mode is
				// set, so it is never mirrored.
				g.DrawImage( res.img[0], x - 8, y - 2, 0, 0, 16, 4 );
			}
			// Direction 2 mirrors the sprite. The mode is reset afterwards so later drawing is not
			// flipped.
			g.SetFlipMode( dir == 2 ? 1 : 0 );
			for( int loop1 = 0; loop1 < parts.Length; loop1++ )
			{
				// 顔の-1は店員の顔
				int id = parts[loop1] == -1 ? faceImgId : parts[loop1];
				// Part 1 draws from sprite set 1 and all other parts from set 0. Each image id
				// owns a block of POSE_NUM*4 cells.
				res.seb[loop1 == 1 ? 1 : 0].DrawFrame( g, x, y, res.img, id * POSE_NUM * 4 + cell, -1 );
			}
			g.SetFlipMode( 0 );
		}

		/**
		* お客さんの絵。最後の2つ(ウィンドウではnull、0)は使わない
		*/
		public static void Draw_human( Graphics g, Human work, int x, int y, int guestId, int pose, int dir, bool flg_shadow, object item, int itemNum )
		{
			ResourceSet res = AppData.GetInstance().resHuman_;
			if( flg_shadow )
			{
				g.DrawImage( res.img[0], x - 8, y - 2, 0, 0, 16, 4 );
			}
			g.SetFlipMode( dir == 2 ? 1 : 0 );
			// Guests take two walk frames per pose. Example: guestId 1, pose 0, frame 12 gives
			// (20+0)*2 + 1 = 41.
			res.seb[2].DrawFrame( g, x, y, res.img, (guestId * POSE_NUM + pose) * 2 + work.frame / WALK_FRAME % 2, -1 );
			g.SetFlipMode( 0 );
		}
	}
}
