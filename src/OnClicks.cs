/*
 * Handles menu and game-over buttons and keeps their choices in PlayerPrefs. Sound state lives in
 * the "SoundOn" key: OnEnable applies it to AudioListener and the two toggle buttons, and SoundOff
 * and SoundOn rewrite it. Restarting may show an ad, gated by the "RA" key and by
 * Data.instance.showAd, which Player.Die sets and HandleShowResult clears. The rating buttons
 * write Data.instance.rated, which Player.Die reads to decide whether to keep prompting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class OnClicks : MonoBehaviour {
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;

    void OnEnable () {
        // GetInt returns 0 for a missing key, so a first run stores 1 and starts with sound on.
        if (PlayerPrefs.GetInt("SoundOn") == 0)
        {
            PlayerPrefs.SetInt("SoundOn", 1);
        }
        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            AudioListener.pause = false;
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
        }

        // Any stored value other than 1, such as the 2 written by SoundOn, pauses all audio.
        if (PlayerPrefs.GetInt("SoundOn") != 1)
        {
            AudioListener.pause = true;
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void StartGame()
    {
            Data.instance.audio_tap.Play();
            SceneManager.LoadScene("Game");
    }
    public void reStartGame()
    {
        Data.instance.audio_tap.Play();
        // With "RA" at 12 no ad is tried. Otherwise the interstitial is shown when loaded, or else
        // the "video" placement when ready. The scene is reloaded in every case, right after the
        // Show call.
        if (PlayerPrefs.GetInt("RA") != 12)
        {
            if (Data.instance.showAd && AdsManager.instance.interstitial != null)
            {
                if (AdsManager.instance.interstitial.IsLoaded())
                {
                    AdsManager.instance.interstitial.Show();
                }
                else
                {
                    Debug.Log("interstitial ads not ready");
                    if (Advertisement.IsReady("video"))
                    {
                        Advertisement.Show("video");
                    }
                    else
                    {
                        Debug.Log("video ads not ready");
                    }
                }
            }
        }
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Asks the store for the remove-ads product; once it is paid, "RA" = 12 turns the ads off.
    /// </summary>
    public void RemoveAds()
    {
        Data.instance.audio_tap.Play();
        Store.Buy("remove_ads", paid =>
        {
            if (paid)
            {
                PlayerPrefs.SetInt("RA", 12);
            }
        });
    }

    public void ShowRewardedAd()
    {
        Debug.Log("Rewarded");
        // Without a ready ad the method just logs and returns; the button stays shown and nothing
        // is granted.
        if (!Advertisement.IsReady("rewardedVideo"))
        {
            Debug.Log(string.Format("Ads not ready for zone '{0}'", "rewardedVideo"));
            return;
        }

        var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    private void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {
        // Every outcome hides the reward button. Only Finished grants 25 stars, saves them and
        // clears showAd, so the next restart skips the interstitial.
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Data.instance.btnRewAd.SetActive(false);
                Data.instance.showAd = false;
                Data.instance.starsCount += 25;
                PlayerPrefs.SetInt("StarsCount", Data.instance.starsCount);
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:
                Data.instance.btnRewAd.SetActive(false);
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                Data.instance.btnRewAd.SetActive(false);
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void StartShop()
    {
            Data.instance.audio_tap.Play();
    }

    public void StartLeaderBoard()
    {
            Data.instance.audio_tap.Play();
            Social.ShowLeaderboardUI();
    }

    public void StartRate()
    {
        Data.instance.audio_tap.Play();
        // Setting rated to 29 stops Player.Die from counting toward more prompts, even when
        // canBeRated is not 18 and no link is opened.
        Data.instance.rated = 29;
        PlayerPrefs.SetInt("rated", Data.instance.rated);
        if (Data.instance.canBeRated == 18)
        {
            Application.OpenURL(Data.instance.rateLink);
        }
    }

    
    public void SoundOff () {
            Data.instance.audio_tap.Play();
            // Unpauses audio and stores 1, the value OnEnable treats as sound on; SoundOn does the
            // reverse and stores 2.
            AudioListener.pause = false;
            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
            PlayerPrefs.SetInt("SoundOn", 1);
    }
    
    public void SoundOn () {
            Data.instance.audio_tap.Play();
            AudioListener.pause = true;
            soundOnBtn.SetActive(false);
            soundOffBtn.SetActive(true);
            PlayerPrefs.SetInt("SoundOn", 2);
    }

    public void mailTo()
    {
        Data.instance.audio_tap.Play();
        Application.OpenURL("mailto:contact@studio.example?subject=Air%20Racer");
    }

    public void RateIt(string btn)
    {
        // Yes plays the tap sound inside StartRate. Never records 29 without opening the link. Any
        // other string only closes the panel.
        if (btn == "Yes")
        {
            Debug.Log("ReteIt. Button Yes pressed");
            StartRate();
        }
        if (btn == "No")
        {
            Debug.Log("ReteIt. Button No pressed");
            Data.instance.audio_tap.Play();
        }
        if (btn == "Never")
        {
            Debug.Log("ReteIt. Button Never pressed");
            Data.instance.audio_tap.Play();
            Data.instance.rated = 29;
            PlayerPrefs.SetInt("rated", Data.instance.rated);
        }
        Data.instance.panelRateIt.SetActive(false);
    }

    public void Reset()
    {
        // Restores starting values in Data and PlayerPrefs. Only plane 1 gets 37, the value
        // mBuyPlane gives a bought plane, and "RA" returns to 0 so restarts can show ads again.
        // "SoundOn" and the ad and rate counters are left unchanged.
        Data.instance.bestScore = 0;
        Data.instance.starsCount = 0;
        Data.instance.player_num = 1;
        Data.instance.plane1_isActive = 37;
        Data.instance.plane2_isActive = 0;
        Data.instance.plane3_isActive = 0;
        Data.instance.plane4_isActive = 0;
        Data.instance.plane5_isActive = 0;
        Data.instance.rated = 0;
        PlayerPrefs.SetInt("BestScore", Data.instance.bestScore);
        PlayerPrefs.SetInt("StarsCount", Data.instance.starsCount);
        PlayerPrefs.SetInt("Player_Num", Data.instance.player_num);
        PlayerPrefs.SetInt("Plane1_isActive", Data.instance.plane1_isActive);
        PlayerPrefs.SetInt("Plane2_isActive", Data.instance.plane2_isActive);
        PlayerPrefs.SetInt("Plane3_isActive", Data.instance.plane3_isActive);
        PlayerPrefs.SetInt("Plane4_isActive", Data.instance.plane4_isActive);
        PlayerPrefs.SetInt("Plane5_isActive", Data.instance.plane5_isActive);
        PlayerPrefs.SetInt("RA", 0);
        PlayerPrefs.SetInt("rated", Data.instance.rated);
    }
}
