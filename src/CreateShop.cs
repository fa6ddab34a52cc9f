/*
 * Refreshes the shop UI each time it is enabled. It shows the star balance and plane prices from
 * Data, hides the buy button of every plane whose stored flag equals 37, and marks only the
 * currently selected plane.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateShop : MonoBehaviour {

	public GameObject plane1;
	public GameObject plane2;
	public GameObject plane3;
	public GameObject plane4;
	public GameObject plane5;
	public GameObject restore_btn;

	public Text price2;
	public Text price3;
	public Text price4;
	public Text price5;

	public Text starsCount;

	void OnEnable(){
	
		restore_btn.SetActive (false);
		// The restore button is hidden and plane5 takes over its screen position.
		plane5.transform.position = restore_btn.transform.position;

		starsCount.text = "" + Data.instance.starsCount;
		price2.text = "" + Data.instance.PLANE2_COST;
		price3.text = "" + Data.instance.PLANE3_COST;
		price4.text = "" + Data.instance.PLANE4_COST;
		price5.text = "" + Data.instance.PLANE5_COST;
		if (Data.instance.plane2_isActive == 37) {
			// Children are looked up by name, so renaming "btn_buy" or "btn_item_selected" in the
			// hierarchy breaks these lines.
			plane2.transform.Find ("btn_buy").gameObject.SetActive (false);
		}
		if (Data.instance.plane3_isActive == 37) {
			plane3.transform.Find ("btn_buy").gameObject.SetActive (false);
		}
		if (Data.instance.plane4_isActive == 37) {
			plane4.transform.Find ("btn_buy").gameObject.SetActive (false);
		}
		if (Data.instance.plane5_isActive == 37) {
			plane5.transform.Find ("btn_buy").gameObject.SetActive (false);
		}

		// Exactly one marker is visible when player_num is 1 to 5, and none is visible for any
		// other value.
		plane1.transform.Find ("btn_item_selected").gameObject.SetActive (Data.instance.player_num == 1);
		plane2.transform.Find ("btn_item_selected").gameObject.SetActive (Data.instance.player_num == 2);
		plane3.transform.Find ("btn_item_selected").gameObject.SetActive (Data.instance.player_num == 3);
		plane4.transform.Find ("btn_item_selected").gameObject.SetActive (Data.instance.player_num == 4);
		plane5.transform.Find ("btn_item_selected").gameObject.SetActive (Data.instance.player_num == 5);
	}

}
