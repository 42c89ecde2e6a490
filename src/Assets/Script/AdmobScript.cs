/*
 * Keeps one ad controller alive across scene loads. The first instance to wake claims the static
 * slot, loads a bottom banner and persists, while later copies destroy their objects.
 * Interstitials load only when requested and are shown only once loaded.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;



public class AdmobScript : MonoBehaviour {
	
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private static AdmobScript _instance;

	/// <summary>
	/// Falls back to searching the scene, then to creating a new object whose Awake claims the slot
	/// and loads the banner.
	/// </summary>
	public static AdmobScript instance
	{
		get {
			if(_instance == null){
				if(FindObjectOfType<AdmobScript>()){
					_instance = FindObjectOfType<AdmobScript>();
				}else{
					_instance = new GameObject("Admob").AddComponent<AdmobScript>();
				}
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	void Awake () {
		if (_instance == null) {
			_instance = this;
			RequestBanner();
			DontDestroyOnLoad(this);
		} else if (this != _instance) {
			Destroy(gameObject);
		}
	}
	
	private void RequestBanner()
	{
		string admobBannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		bannerView = new BannerView(admobBannerID, AdSize.SmartBanner, AdPosition.Bottom);

		bannerView.LoadAd(createAdRequest());
	}
	
	public void RequestInterstitial()
	{
		string admobInterstitialID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		
		interstitial = new InterstitialAd(admobInterstitialID);
		
		interstitial.LoadAd(createAdRequest());
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}
	
	/// <summary>
	/// RequestInterstitial must run first; calling this before the ad finishes loading does
	/// nothing.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
	}

	public void ShowBanner()
	{
		bannerView.Show();
	}

	public void HideBanner()
	{
		bannerView.Hide();
	}
}
