// Plain stand-in of the Unity Ads service: no network and no ad content; an ad is ready once the service is initialized, and Show counts the ads shown.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static bool initialized;
		public static int shown;
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool isReady(string zone) => initialized;
		public static void Show() => shown++;
	}
}
