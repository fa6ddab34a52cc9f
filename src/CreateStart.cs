/*
 * Runs the start screen: it caps the frame rate and sets six clouds drifting left, wrapping each
 * one back to x = 12 once it passes x = -12. It also resets the reward-ad and rate counters both
 * in Data and in PlayerPrefs, and signs the user in to Google Play Games.
 */
using UnityEngine;
using GooglePlayGames;

public class CreateStart : MonoBehaviour {

	public GameObject resetBtn;

	public GameObject cloud_1;
	public GameObject cloud_2;
	public GameObject cloud_3;
	public GameObject cloud_4;
	public GameObject cloud_5;
	public GameObject cloud_6;
	private Vector3 initPosition1;
	private Vector3 initPosition2;
	private Vector3 initPosition3;
	private Vector3 initPosition4;
	private Vector3 initPosition5;
	private Vector3 initPosition6;

	Vector3 size1;
	Vector3 size2;
	Vector3 size3;
	Vector3 size4;
	Vector3 size5;
	Vector3 size6;

	void Awake(){
		// Unity ignores targetFrameRate while vSync is on, so vSync is turned off first.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
	}

	void Start(){

		initPosition1 = cloud_1.transform.position;
		initPosition2 = cloud_2.transform.position;
		initPosition3 = cloud_3.transform.position;
		initPosition4 = cloud_4.transform.position;
		initPosition5 = cloud_5.transform.position;
		initPosition6 = cloud_6.transform.position;

		// Only x is overwritten, so each cloud keeps its own starting y and z when it wraps.
		initPosition1.x = 12;
		initPosition2.x = 12;
		initPosition3.x = 12;
		initPosition4.x = 12;
		initPosition5.x = 12;
		initPosition6.x = 12;

		size1 = cloud_1.GetComponent<Renderer> ().bounds.size;
		size2 = cloud_2.GetComponent<Renderer> ().bounds.size;
		size3 = cloud_3.GetComponent<Renderer> ().bounds.size;
		size4 = cloud_4.GetComponent<Renderer> ().bounds.size;
		size5 = cloud_5.GetComponent<Renderer> ().bounds.size;
		size6 = cloud_6.GetComponent<Renderer> ().bounds.size;

		// Velocity is set once here, and teleporting a cloud in Update does not change it, so
		// wrapped clouds keep drifting at 0.1 units per second.
		Vector2 force = new Vector2 (-0.1f, 0f);
		cloud_1.GetComponent<Rigidbody2D>().velocity = force;
		cloud_2.GetComponent<Rigidbody2D>().velocity = force;
		cloud_3.GetComponent<Rigidbody2D>().velocity = force;
		cloud_4.GetComponent<Rigidbody2D>().velocity = force;
		cloud_5.GetComponent<Rigidbody2D>().velocity = force;
		cloud_6.GetComponent<Rigidbody2D>().velocity = force;

		// Because rewAdCount is zeroed here and AdsManager needs a value above 1, no interstitial
		// is requested until the counter has been raised again.
		Data.instance.rewAdCount = 0;
		PlayerPrefs.SetInt ("RewAdCount", Data.instance.rewAdCount);
		
		Data.instance.rateCount = 0;
		PlayerPrefs.SetInt ("rateCount", Data.instance.rateCount);

		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		// The callback only logs the result.
		Social.localUser.Authenticate(onProcessAuthentication);
	}

	private void onProcessAuthentication(bool success) {
		Debug.Log ("onProcessAuthentication: " + success);
	}

	void Update(){

		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				Application.Quit ();
			}
		}
		
		// At 0.1 units per second, a cloud needs about 240 seconds to travel from 12 to -12.
		if (cloud_1.transform.position.x < -12) {
			cloud_1.transform.position = initPosition1;
		}
		if (cloud_2.transform.position.x < -12) {
			cloud_2.transform.position = initPosition2;
		}
		if (cloud_3.transform.position.x < -12) {
			cloud_3.transform.position = initPosition3;
		}
		if (cloud_4.transform.position.x < -12) {
			cloud_4.transform.position = initPosition4;
		}
		if (cloud_5.transform.position.x < -12) {
			cloud_5.transform.position = initPosition5;
		}
		if (cloud_6.transform.position.x < -12) {
			cloud_6.transform.position = initPosition6;
		}
	}

}
