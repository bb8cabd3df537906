// Stand-in for the framework's build switches (bririlin.common.cfg), the base of cfg.MyConfig.
namespace bririlin.common.cfg
{
	public class Config
	{
		public static bool DEBUG_CMD = false;
		public static bool PRINT = false;
		public static bool TRIAL_VERSION = false;
	}
}
