using game;
using data;

namespace main
{
	/// <summary>
	/// AppData's part for the stores: the maps of the store slots, the one on screen, the camera.
	/// </summary>
	public partial class AppData
	{
		public Camera camera = new Camera();
		private Map[] maps_ = new Map[PlayerData.STORE_MAX];

		/**
		* 店のスロットごとのマップ。まだ作っていない店のマップはここで作ってテーブルを置く
		*/
		public Map[] GetMaps()
		{
			PlayerData p_data = PlayerData.GetInstance();
			for( int loop1 = 0; loop1 < maps_.Length; loop1++ )
			{
				if( maps_[loop1] != null || p_data.now_store[loop1] == null )continue;
				maps_[loop1] = new Map( loop1, p_data.now_store[loop1] );
				p_data.SetTable( maps_[loop1] );
			}
			return maps_;
		}

		/**
		* 店が変わった(出店、移転、増築、ロード)スロットのマップを、そのお客さんと一緒に捨てる。次のGetMapsで作り直す
		*/
		public void ResetMap( int slot )
		{
			maps_[slot] = null;
			hm.humans_s[slot].RemoveAllElements();
		}

		/**
		* 画面に出す店を変える: マップを用意してカメラをその始めに
		*/
		public void ChangeMap( int slot )
		{
			save_.ints[4] = slot;
			GetMaps();
			camera.ChangeState( Camera.STATE_NORMAL );
			camera.moveX_ = 0;
			camera.moveY_ = 0;
		}
	}
}
