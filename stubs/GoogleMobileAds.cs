// Stand-in for Google Mobile Ads (AdMob): no ad is fetched; what a player would see is printed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize size, AdPosition position) {}

		public void LoadAd (AdRequest request) { Console.WriteLine ("ad: banner requested"); }
		public void Show () { Console.WriteLine ("ad: banner shown"); }
		public void Hide () { Console.WriteLine ("ad: banner hidden"); }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId) {}

		public void LoadAd (AdRequest request)
		{
			// Loading succeeds at once here; the real SDK loads asynchronously and may fail.
			loaded = true;
			Console.WriteLine ("ad: interstitial requested");
		}

		public bool IsLoaded () { return loaded; }
		public void Show () { Console.WriteLine ("ad: interstitial shown"); }
	}
}
