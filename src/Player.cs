/*
 * Controls the player plane for one run. Start freezes time with Time.timeScale 0 and shows the
 * tap hint, and Update resumes time on the first tap, click or Space. Each physics step adds to
 * vertical speed: holding input pushes up and releasing pulls down, by an amount that grows with
 * the score, and a hard press or wide touch adds more. Passing an Enemy trigger scores a point; a
 * collision or leaving the screen runs Die, which ends the run, updates the ad and rate counters
 * and reports the best score.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class Player : MonoBehaviour {
    Vector2 speed = new Vector2(0f, 0f);
    float deltaSpeed;
	Rigidbody2D rigidBody2d;
    bool newRecordFlag = false;
    float newRecordTimer = 2f;
    bool goUp;
    private ILeaderboard highScoresBoard;

    public void OnEnable () {

    }

    // Use this for initialization
    void Start () {
        
        Data.instance.panelGameOver.SetActive(false);
        Data.instance.panelScores.SetActive(true);
        Data.instance.NewRecord.enabled = false;
        Data.instance.Tap.enabled = true;
        if (Easy3DTouch.Touch3DSupported(false) || Easy3DTouch.TouchRadiusSupported(false))
        {
            Data.instance.ThreeD.enabled = true;
        }
        else
        {
            Data.instance.ThreeD.enabled = false;
        }

        Data.instance.GameIsActive = true;
        Time.timeScale = 0;
        Data.instance.audio_fly.Play();
        rigidBody2d = GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Input is ignored while an ad is showing, so a tap on the ad does not start the run.
        if (!Advertisement.isShowing)
        {
            if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began
                || Input.GetTouch(0).phase == TouchPhase.Ended || (Input.GetTouch(0).phase == TouchPhase.Moved)) || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetKey(KeyCode.Space))
            {
                Time.timeScale = 1f;
                Data.instance.Tap.enabled = false;
                Data.instance.ThreeD.enabled = false;
            }

        }
        // The record label stays up for 2 seconds of scaled time. The timer is never reset, so it
        // counts down once per Player instance.
        if (Data.instance.NewRecord.enabled == true)
        {
            newRecordTimer -= Time.deltaTime;
            if (newRecordTimer < 0)
            {
                Data.instance.NewRecord.enabled = false;
            }
        }
    }

    void FixedUpdate () {

        // Base step per physics update: 0.07 below 10 points, 0.1 up to 29, 0.15 up to 49 and 0.2
        // from 50.
        deltaSpeed = 0.07f;
        if (Data.instance.scores >= 10 & Data.instance.scores < 30) {
            deltaSpeed = 0.1f;
        }
        if (Data.instance.scores >= 30 & Data.instance.scores < 50) {
            deltaSpeed = 0.15f;
        }
        if (Data.instance.scores >= 50) {
            deltaSpeed = 0.2f;
        }

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // A press above half the maximum force, or a touch radius over 50, adds 0.1 and sets
            // any downward speed to 0, so a firm press stops a fall at once.
            if (Easy3DTouch.Touch3DSupported(false) & (touch.TouchForce() > (touch.MaxTouchForce() / 2.0f)))
            {
                
                deltaSpeed += 0.1f;
                if (speed.y < 0) 
                { 
                    speed.y = 0;
                }
            }
            else if (Easy3DTouch.TouchRadiusSupported(false) & (touch.TouchRadius() > 50f))
            {
                
                deltaSpeed += 0.1f;
                if (speed.y < 0)
                {
                    speed.y = 0;
                }
            }
        }
        
        if (Data.instance.GameIsActive) {
			if (Input.touchCount > 0 && (Input.GetTouch(0).phase == TouchPhase.Began ||
                Input.GetTouch(0).phase == TouchPhase.Ended ||
                Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton (0) || Input.GetMouseButton (1) || Input.GetKey (KeyCode.Space)) {

                // Speed builds up without a cap. At a score of 12, holding for 10 steps from rest
                // gives speed.y = 1.0, and releasing lowers it by 0.1 per step.
                speed = speed + new Vector2(0f, deltaSpeed);
                goUp = true;
                Data.instance.audio_fly.pitch += Time.fixedDeltaTime / 2.0f;
            } 
			else {
                speed = speed + new Vector2(0f, -deltaSpeed);
                Data.instance.audio_fly.pitch -= Time.fixedDeltaTime / 2.0f;
                // Pitch rises while holding and falls on release, but never below 1.
                if (Data.instance.audio_fly.pitch < 1)
                {
                    Data.instance.audio_fly.pitch = 1;
                }
                goUp = false;
            }
		} else {
            speed = new Vector2(0f, 0f);
		}

		// Inside FixedUpdate, Time.deltaTime is the fixed step. While timeScale is 0, FixedUpdate
		// is not called, so the plane stays still until the first tap.
		rigidBody2d.MovePosition (rigidBody2d.position + speed * Time.deltaTime);
        Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);
        // This is a pixel test: going above the top or below the bottom of the screen ends the
        // run.
        if (pos.y > Screen.height|| pos.y < 0)
        {
            Die();
        }
	}

    

    void OnCollisionEnter2D(Collision2D other) {
        Die();
    }

    void OnTriggerEnter2D(Collider2D other){
        if (other.tag == "Enemy" & Data.instance.GameIsActive) {
            Data.instance.scores ++;
            if (Data.instance.scores > Data.instance.bestScore) {
                Data.instance.bestScore = Data.instance.scores;
                PlayerPrefs.SetInt("BestScore", Data.instance.bestScore);
                // The label appears once per run, and not for a best score of 1.
                if (Data.instance.bestScore > 1 & !newRecordFlag) {
                    Data.instance.NewRecord.enabled = true;
                    newRecordFlag = true;
                }
                newRecordFlag = true;
            }
        }
    }

    void Die () {
        
            // The best score is sent, not the score of this run.
            reportScore(Data.instance.bestScore);
        Data.instance.panelGameOver.SetActive(true);
        Data.instance.rewAdCount++;
        Data.instance.showAd = false;
        // On every third death the counter goes 1, 2, 3 and resets to 0. If a rewarded ad is
        // ready, the button appears and showAd becomes true, which reStartGame also uses for its
        // interstitial.
        if (Data.instance.rewAdCount > 2)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Data.instance.btnRewAd.SetActive(true);
                Data.instance.showAd = true;
            }
            Data.instance.rewAdCount = 0;
        }
        PlayerPrefs.SetInt("RewAdCount", Data.instance.rewAdCount);
        Data.instance.panelScores.SetActive(false);
        Data.instance.GameIsActive = false;
        // The rest of Die still runs after the object is deactivated.
        gameObject.SetActive(false);
        // getObj returns null when the explosion pool is empty; the death then shows no explosion.
        GameObject explosion = ObjPool.instance.explosions.getObj();
        if (explosion != null)
            explosion.transform.position = this.gameObject.transform.position;
        Data.instance.audio_contact.Play();
        Data.instance.audio_fly.pitch = 1;
        Data.instance.audio_fly.Stop();
        // This applies only while rated is not 29 and canBeRated is 18. Once rateCount reaches
        // RATE_COUNT and the best score is at least 15, the prompt is shown and the count resets;
        // otherwise the count keeps growing.
        if (Data.instance.rated != 29 & Data.instance.canBeRated == 18) {
            Data.instance.rateCount++;
            if (Data.instance.rateCount > Data.instance.RATE_COUNT - 1 & Data.instance.bestScore >= 15)
            {
                Data.instance.panelRateIt.SetActive(true);
                Data.instance.rateCount = 0;
            }
            PlayerPrefs.SetInt("rateCount", Data.instance.rateCount);
        }
    }

    void onLeaderboardLoadComplete(bool success) {
        Debug.Log("onLeaderboardLoadComplete: " + success);
        if (success)
        {
            var score = highScoresBoard.localUserScore.value;
        }
    }

    public void reportScore (long score) {
        // When the user is not signed in, nothing is reported.
        if (Social.localUser.authenticated) {
            Social.ReportScore (score, Data.instance.LEADERBOARD_ID, onReportScore);
        }
    }

    void onReportScore(bool result)
    {
        Debug.Log("onReportScore: " + result);
    }
}
