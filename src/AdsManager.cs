/*
 * Loads a bottom banner and, once enough plays have been counted, an interstitial, but only when
 * the stored "RA" value is not 12. Both ads are kept in public fields so other scripts such as
 * GameOver can show and hide them, and they are released when this component is disabled.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

	public static AdsManager instance{ get; private set;}

	public BannerView bannerView;
	public InterstitialAd interstitial;


	void OnEnable(){
		instance = this;
		// Data.instance must already be set when this runs, because rewAdCount is read from it.
		if (PlayerPrefs.GetInt ("RA") != 12) {
			RequestBanner ();
			if (Data.instance.rewAdCount > 1) {
				RequestInterstitial ();
			}
		}
	}

	void OnDisable(){
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		System.GC.Collect ();
	}

	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		this.bannerView.LoadAd(request);
		// The banner stays hidden after loading until GameOver shows it.
		this.bannerView.Hide ();
	}

	private void RequestInterstitial()
	{
		Debug.Log (":!!!!!!!!!!!!!!!!!!!!!!!");
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";

		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		this.interstitial.OnAdClosed += HandleOnAdClosed;
	}

	public void HandleOnAdClosed(object sender, System.EventArgs args)
	{
		Debug.Log ("Interstitial closed");
	}


}
