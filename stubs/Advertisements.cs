// Stand-in for the Unity Ads service, not its code: no network; an ad shown is a line on the console.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// the platform, set by whoever plays the scene
		public static bool isSupported, allowPrecache;
		internal static bool initialized;
		public static void Initialize (string appId, bool testMode) => initialized = true;
		public static bool isReady (string zone) => initialized;
		public static void Show (string zone, ShowOptions options)
		{
			Debug.Log ("Ad shown: " + (zone ?? "default zone"));
			options.resultCallback (ShowResult.Finished);
		}
	}
}
