/*
 * Shop panel buttons: open and close the panel, choose a plane, and buy a plane with stars.
 * Choices and balances are written to both Data.instance and PlayerPrefs, and after a change the
 * panel is closed and reopened.
 */
using UnityEngine;

public class OnClicksShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void mCloseShop()
    {
        Data.instance.audio_tap.Play();
        Data.instance.panelShop.SetActive(false);
    }
    public void mOpenShop()
    {
        Data.instance.audio_tap.Play();
        Data.instance.panelShop.SetActive(true);
    }

    public void mSetPlane(int num)
    {
        Data.instance.audio_tap.Play();
        Data.instance.player_num = num;
        PlayerPrefs.SetInt("Player_Num", Data.instance.player_num);
        // Turning the panel off and on re-runs OnDisable and OnEnable on its components. Each of
        // the two calls also plays the tap sound.
        mCloseShop();
        mOpenShop();
    }

    public void mBuyPlane(int num)
    {
        Data.instance.audio_tap.Play();
        int cost;
        // Numbers other than 2 to 5 cost 0, so they pass the check and only change the selection.
        switch (num)
        {
            case 2:
                cost = Data.instance.PLANE2_COST;
                break;
            case 3:
                cost = Data.instance.PLANE3_COST;
                break;
            case 4:
                cost = Data.instance.PLANE4_COST;
                break;
            case 5:
                cost = Data.instance.PLANE5_COST;
                break;
            default:
                cost = 0;
                break;
        }
        Debug.Log(cost);
        Debug.Log(Data.instance.starsCount);
        // A price equal to the balance is accepted; with 30 stars and a cost of 25, 5 remain.
        // Ownership is not checked here, so each call charges the price.
        if (cost <= Data.instance.starsCount)
        {
            Data.instance.starsCount -= cost;
            PlayerPrefs.SetInt("StarsCount", Data.instance.starsCount);
            switch (num)
            {
                case 2:
                    // 37 is the same value Reset gives plane 1.
                    Data.instance.plane2_isActive = 37;
                    PlayerPrefs.SetInt("Plane2_isActive", Data.instance.plane2_isActive);
                break;
                case 3:
                    Data.instance.plane3_isActive = 37;
                    PlayerPrefs.SetInt("Plane3_isActive", Data.instance.plane3_isActive);
                    break;
                case 4:
                    Data.instance.plane4_isActive = 37;
                    PlayerPrefs.SetInt("Plane4_isActive", Data.instance.plane4_isActive);
                break;
                case 5:
                    Data.instance.plane5_isActive = 37;
                    PlayerPrefs.SetInt("Plane5_isActive", Data.instance.plane5_isActive);
                    break;
                default:
                    break;
            }
            Data.instance.player_num = num;
            PlayerPrefs.SetInt("Player_Num", Data.instance.player_num);
            mCloseShop();
            mOpenShop();
        }
        else
        {
            // Without enough stars the method only logs, and the balance and selection stay
            // unchanged.
            mNoStars();
        }
    }
    void mNoStars()
    {
        Debug.Log("No Stars");
    }
}
