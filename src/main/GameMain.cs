using UnityEngine;
using cfg;
using data;

namespace main
{
	/// <summary>
	/// The game's MonoBehaviour: Unity calls Start once and Update every frame.
	/// </summary>
	public class GameMain : MonoBehaviour
	{
		private FPSCounter fps_ = new FPSCounter();
		private MemoryCounter mem_ = new MemoryCounter();

		void Start()
		{
			AppData.GetInstance().Load();
			StartCoroutine( StreamingData.GetInstance().LoadBanWordData() );
		}

		void Update()
		{
			if( MyConfig.SHOW_FPS )
			{
				fps_.Update();
			}
			if( MyConfig.SHOW_MEM )
			{
				mem_.Update(1);
			}
		}
	}
}
