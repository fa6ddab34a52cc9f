/*
 * Holds the game's shared state behind a static instance. It loads saved progress from
 * PlayerPrefs, sets fixed prices and settings, caches audio sources, and fills the instruction and
 * rating texts through Localization. Other scripts read and write its public fields directly, so
 * its OnEnable must run before they touch Data.instance, and Localization.instance must already be
 * set when it does.
 */
using UnityEngine;

using UnityEngine.UI;

public class Data : MonoBehaviour {

	[HideInInspector]
	public int scores;
	[HideInInspector]
	public int bestScore;
	[HideInInspector]
	public int starsCount;
	[HideInInspector]
	public string LEADERBOARD_ID;
	[HideInInspector]
	public bool showAd;
	[HideInInspector]
	public int rewAdCount;
	[HideInInspector]
	public int rateCount;
	[HideInInspector]
	public int RATE_COUNT;
	[HideInInspector]
	public int rated;
	[HideInInspector]
	public int canBeRated;
	[HideInInspector]
	public string rateLink;
	[HideInInspector]
	public int baseVelocity;
	[HideInInspector]
	public bool GameIsActive;
	[HideInInspector]
	public int player_num;
	[HideInInspector]
	public int plane1_isActive;
	[HideInInspector]
	public int plane2_isActive;
	[HideInInspector]
	public int plane3_isActive;
	[HideInInspector]
	public int plane4_isActive;
	[HideInInspector]
	public int plane5_isActive;
	[HideInInspector]
	public int PLANE2_COST;
	[HideInInspector]
	public int PLANE3_COST;
	[HideInInspector]
	public int PLANE4_COST;
	[HideInInspector]
	public int PLANE5_COST;

	public GameObject panelGameOver;
	public GameObject panelScores;
	public GameObject panelShop;
	public GameObject panelRateIt;

	public GameObject btnRewAd;

	public GameObject snd_contact;
	public GameObject snd_fly;
	public GameObject snd_tap;

	public Text Tap;
	public Text NewRecord;
	public Text ThreeD;

	public Text RateIt;
	public Text RateItBtnYes;
	public Text RateItBtnLater;
	public Text RateItBtnNever;

	[HideInInspector]
	public AudioSource audio_contact;
	[HideInInspector]
	public AudioSource audio_fly;
	[HideInInspector]
	public AudioSource audio_tap;
	
	public static Data instance{ get; private set;}

	public void OnEnable () {
		instance = this;

		LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
		PLANE2_COST = 100;
		PLANE3_COST = 200;
		PLANE4_COST = 400;
		PLANE5_COST = 800;
		RATE_COUNT = 5;

		// PlayerPrefs.GetInt returns 0 for missing keys, so a first run starts with zero score,
		// stars and counters.
		bestScore = PlayerPrefs.GetInt ("BestScore");
		starsCount = PlayerPrefs.GetInt ("StarsCount");
		player_num = PlayerPrefs.GetInt ("Player_Num");
		rewAdCount = PlayerPrefs.GetInt ("RewAdCount");
		rateCount = PlayerPrefs.GetInt ("rateCount");
		rated = PlayerPrefs.GetInt ("rated");

		// A saved value of 0 means no plane has been selected yet, so the first plane is used.
		if (player_num == 0) {
			player_num = 1;
		}

 		// These flags are stored as ints, and CreateShop treats the value 37 as the one that hides
 		// a plane's buy button.
 		plane1_isActive = PlayerPrefs.GetInt ("Plane1_isActive");
		plane2_isActive = PlayerPrefs.GetInt ("Plane2_isActive");
		plane3_isActive = PlayerPrefs.GetInt ("Plane3_isActive");
		plane4_isActive = PlayerPrefs.GetInt ("Plane4_isActive");
		plane5_isActive = PlayerPrefs.GetInt ("Plane5_isActive");

		// Each sound object is optional, and a missing one leaves its AudioSource null.
		if(snd_contact != null){
			audio_contact = snd_contact.GetComponent<AudioSource>();
		}
		if(snd_fly != null){
			audio_fly = snd_fly.GetComponent<AudioSource>();
		}
		if(snd_tap != null){
			audio_tap = snd_tap.GetComponent<AudioSource>();
		}

		canBeRated = 18;
		rateLink = "https://play.google.com/store/apps/details?id=com.example.flightgame";

		Tap.text = Localization.instance.getText ("tap");
		// When both checks succeed, the 3D-touch text overwrites the radius text because it is
		// applied last. When neither succeeds, ThreeD keeps its text from the scene.
		if (Easy3DTouch.TouchRadiusSupported (false) == true) {
			ThreeD.text = Localization.instance.getText ("radius");
		}
		if (Easy3DTouch.Touch3DSupported (false) == true) {
			ThreeD.text = Localization.instance.getText ("3d");
		}

		RateIt.text = Localization.instance.getText ("rateit");
		RateItBtnYes.text = Localization.instance.getText ("yes");
		RateItBtnLater.text = Localization.instance.getText ("later");
		RateItBtnNever.text = Localization.instance.getText ("never");
	}

}
