// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad network here. A video
// is always ready and always watched to the end, unless a test says otherwise through Ready and
// Result; Show prints what the user would see.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool Ready = true;
		public static ShowResult Result = ShowResult.Finished;

		public static bool IsReady(string placementId) { return Ready; }

		public static void Show(string placementId, ShowOptions options)
		{
			Player.Print("[ad] " + placementId + " " + Result);
			if (options != null && options.resultCallback != null) options.resultCallback(Result);
		}
	}
}
