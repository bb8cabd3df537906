using data;
using game;

namespace main
{
	/// <summary>
	/// AppData's members for the staff: the people on the stores' maps and the payments.
	/// </summary>
	public partial class AppData
	{
		public HumanManager hm = new HumanManager();	//	店のマップにいる人
		// The figures of the people (job bodies, faces, guests): blank, as the other art.
		public ResourceSet resHuman_ = new ResourceSet( 3, 3 );

		/**
		* 支払い: 資金から引き、今月の支出としてレポートの項目rowに付ける
		* row 0 建設費 1 店舗 2 店員 3 投資 4 その他
		*/
		public void SubMoney( long amount, int row )
		{
			save_.lngs[0] -= amount;
			PlayerData.GetInstance().player_report[row][0][save_.ints[2]][1] += (int)amount;
		}
	}
}
