// A plain stand-in for the Chartboost ad SDK, which can't be had here: no ad is fetched or shown,
// each call only says what it was asked.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
		readonly string name;

		CBLocation(string name) => this.name = name;

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) => UnityEngine.Debug.Log("cacheInterstitial " + location);

		public static void showInterstitial(CBLocation location) => UnityEngine.Debug.Log("showInterstitial " + location);
	}
}
