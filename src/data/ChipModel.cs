/*
 * Describes one map chip parsed from a tab-separated row and resolves its graphics against
 * AppData. root_ selects whether the chip belongs to the change set or the common set. GetSeb and
 * GetGroundModel pick the matching resource or model table, and GetImgId adds a store-variant or
 * season offset to the base image. Flag bits are tested against flag_ inherited from BaseData.
 */
using System;
using game;
using java.lang;
using bririlin.unity.util;
using bririlin.unity.ui;


	
namespace data
{
	public class ChipModel : BaseData
	{
		// -------------------------
		public const int ROOT_CHANGE = 0;
		public const int ROOT_COMMON = 1;
		
		public const int FLAG_INIT				= 0x00000001;
		public const int FLAG_GROUND			= 0x00000002;
		public const int FLAG_DISHSTAND			= 0x00000004;
		public const int FLAG_ENTRANCE_L		= 0x00000008;
		public const int FLAG_ENTRANCE_R		= 0x00000010;
		public const int FLAG_INFLOOR			= 0x00000020;
		public const int FLAG_INFLOOR_GROUND	= 0x00000040;
		public const int FLAG_ANIME_FLYPAN		= 0x00000080;
		public const int FLAG_ANIME_PAN			= 0x00000100;
		public const int FLAG_ANIME_WATER		= 0x00000200;
		public const int FLAG_ANIME_VEGETABLE	= 0x00000400;
		public const int FLAG_ANIME_PACK		= 0x00000800;
		public const int FLAG_ANIME_LAST		= 0x00001000;
		public const int FLAG_CHANGE_FLOOR		= 0x00002000;
		public const int FLAG_CHANGE_WALL		= 0x00004000;
		public const int FLAG_CHANGE_COUNTER	= 0x00008000;
		public const int FLAG_CHANGE_COMCOUNTER	= 0x00010000;
		public const int FLAG_RUMP_OS10			= 0x00020000;
		public const int FLAG_RUMP_OS15			= 0x00040000;
		public const int FLAG_RUMP_OS12			= 0x00080000;
		public const int FLAG_WINTER		= 0x00100000;
		public const int FLAG_SPRING		= 0x00200000;
		public const int FLAG_AUTUMN		= 0x00400000;
		// -------------------------
	
		internal main.AppData apdat_;
		public string name_;				//	名前
		public int category_;				//	カテゴリー
		public int seb_;					//	seb
		public int img_ ;					//	イメージ
		public int frame_;					//
		public int depth_revise_;			//	depth補正値
		public int groundChip_;				//	各カテゴリー内での下地チップID
		public string explain_;				//	説明
		public int root_; 					//	親データ
	
		public ChipModel()
		{
			
		}
		
		public ChipModel( int no, int root, string src )
		{
			// apdat_ is set only here, and GetSeb and GetGroundModel need it set before they are
			// called.
			apdat_ = main.AppData.GetInstance();
			root_ = root;
			Load( no, src );
		}
	
		//	データロード
		public void Load( int no, string src )
		{
			// Expects ten tab-separated columns in this order: id, name, category, seb, image,
			// frame, depth correction, ground chip, description and flags.
			int idx = 0;
			string[] wval = StringUtil.Split( src, "\t" );
			id_ =  JInteger.ParseInt(wval[idx++]);
			name_ = wval[idx++];
			category_ =  JInteger.ParseInt(wval[idx++]);
			seb_ =  JInteger.ParseInt(wval[idx++]);
			img_ =  JInteger.ParseInt(wval[idx++]);
			frame_ =  JInteger.ParseInt(wval[idx++]);
			depth_revise_ =  JInteger.ParseInt(wval[idx++]);
			groundChip_ =  JInteger.ParseInt(wval[idx++]);
			explain_ = wval[idx++];
			flag_ = JInteger.ParseInt(wval[idx++]);
		}
		
		public Seb GetSeb()
		{
			if(root_==ROOT_COMMON)
			{
				return apdat_.resCommanMapChip_.seb[seb_];
			}
			
			return apdat_.resChangeMapChip_.seb[seb_];	
		}
		
		public ChipModel GetGroundModel()
		{
			// Ground ids below 100 index the change table and ids of 100 and above index the
			// common table, so 105 gives commonChipModels_[5]; -1 means the chip has no ground.
			if(groundChip_==-1){return null;}
			if(groundChip_<100)
			{
				return apdat_.changeChipModels_[groundChip_];		
			}	
			return apdat_.commonChipModels_[groundChip_-100];		
		}
		
		
		public int GetImgId( Store store, int season)
		{
			int imgId = img_;
			// For change chips, the wall, floor and counter flags are checked in that order, and
			// the first one set adds 100 times the store's chosen variant. Example: image 12 with
			// root_wall_ 2 gives 212.
			if(root_==ROOT_CHANGE)
			{
				if( BitUtil.Check( flag_ , FLAG_CHANGE_WALL ) )
				{
					imgId = img_ + 100 * store.root_wall_;
				}
				else if( BitUtil.Check( flag_ , FLAG_CHANGE_FLOOR ) )
				{
					imgId = img_ + 100 * store.root_floor_;
				}
				else if( BitUtil.Check( flag_ , FLAG_CHANGE_COUNTER ) )
				{
					imgId = img_ + 100 * store.root_regi_;
				}
			}
			else if(season==3&&Check(FLAG_WINTER))
			{
				imgId = img_ + 100;
			}
			else if(season==0&&Check(FLAG_SPRING))
			{
				imgId = img_ + 200;
			}
			else if(season==2&&Check(FLAG_AUTUMN))
			{
				imgId = img_ + 300;
			}
			return imgId;
		}
		
	}
}
