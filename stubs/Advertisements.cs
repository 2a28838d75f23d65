// Stand-in for the Unity Ads plug-in (namespace UnityEngine.Advertisements): no ad network, it says what it shows.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Engine.Print("Unity Ads initialised");
		}

		public static bool IsReady() => isInitialized;

		public static void Show() => Engine.Print("Unity Ads video shown");
	}
}
