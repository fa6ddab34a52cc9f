/*
 * Shows the final and best scores and, when the stored "RA" value is not 12, shows the banner
 * AdsManager preloaded. The banner is hidden again when the panel is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GameOver : MonoBehaviour {

	public Text score;
	public Text bestScore;

	void OnEnable(){
		score.text = Data.instance.scores.ToString ();
		bestScore.text = Data.instance.bestScore.ToString ();

		if (PlayerPrefs.GetInt ("RA") != 12) {
			if (AdsManager.instance.bannerView != null) {
				AdsManager.instance.bannerView.Show ();
			}
		}
	}

	void OnDisable(){
		if (AdsManager.instance.bannerView != null) {
			AdsManager.instance.bannerView.Hide ();
		}
	}

	void Update(){}

}
