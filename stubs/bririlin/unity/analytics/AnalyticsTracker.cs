// Stand-in for the framework's analytics service: it records the page views it is given.
using System.Collections.Generic;

namespace bririlin.unity.analytics
{
	public class AnalyticsTracker
	{
		public static readonly List<string> PageViews = new List<string>();

		public static void TrackPageView(bool packageName, string id, string path)
		{
			PageViews.Add(path);
		}
	}
}
