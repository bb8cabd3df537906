/*
 * Builds a page path by joining segments with slashes and reports it through the library tracker
 * under a property id; DispatchPageView does nothing.
 */
using bririlin.unity.analytics;


namespace analytics
{
	public class AnalyticsTracker
	{

		private const string PROPERTY_ID = "YOUR_ANALYTICS_PROPERTY_ID";
	
		public AnalyticsTracker()
		{
		}
		
		public static void TrackPageView(bool packageName,params string[] p)
		{
			TrackPageViewId(packageName,PROPERTY_ID,p);
		}

		public static void TrackPageViewId(bool packageName, string id, params string[] p ) {

			string path = string.Empty;
			// Example: the segments "menu" and "shop" give "menu/shop", and no segments give an
			// empty path.
			for(int i=0;i<p.Length;i++)
			{
				if(i!=0)
				{
					path += "/";
				}
				path += p[i];
			}

			bririlin.unity.analytics.AnalyticsTracker.TrackPageView(
				packageName,
				id,
				path
			);

		}

	
		public static void DispatchPageView()
		{
			// 休止中
		}
	}
}
