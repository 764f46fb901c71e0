// Stand-in for TsAdsManager, the ads and rate-us manager (outside code): no ad is shown and no
// store is opened; each call prints a line.
using System;

public static class TsAdsManager
{
	public static void RateUs()
	{
		Console.WriteLine("ads: RateUs, no store here");
	}

	public static void ShowUnityAd()
	{
		Console.WriteLine("ads: ShowUnityAd, no ad here");
	}

	public static void ShowAdmobInterstitial()
	{
		Console.WriteLine("ads: ShowAdmobInterstitial, no ad here");
	}

	public static void InitializeAdmobInterstitial()
	{
		Console.WriteLine("ads: InitializeAdmobInterstitial, no ad here");
	}
}
