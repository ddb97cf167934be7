// Stand-in for Unity Ads (namespace UnityEngine.Advertisements), an ad service: no ad is served
// here, so every Show answers Failed.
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
		public static bool isSupported => true;
		public static void Initialize(string appId, bool testMode) { Console.WriteLine("Ads: initialized " + appId); }
		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("Ads: an ad was asked for, none is served");
			options.resultCallback(ShowResult.Failed);
		}
	}
}
