/*
 * Resets a pooled cloud each time it is enabled and returns it to the cloud pool once it drifts
 * past x = -13.
 */
using UnityEngine;

public class Move_Clouds : MonoBehaviour {

	private Vector2 force;
	private Vector2 velocity;

	private Vector3 initPosition;
	private float range = 4f;

	void Start () {
	}

	void OnEnable(){
		Init ();
	}

	public void Init(){
		// Vector3.zero marks a spawn point that has not been captured yet, so the first enabled
		// position becomes the fixed spawn point. Each reuse lowers y by up to range (4) units
		// from it.
		if (initPosition == Vector3.zero) {
			initPosition = transform.position;
		}
		transform.position = new Vector3 (initPosition.x, initPosition.y - range * Random.value, initPosition.z);
		transform.eulerAngles = Vector3.zero;
		transform.localScale = new Vector3 (1, 1, 1);
		velocity = new Vector2 (-1, 0);
		GetComponent<Rigidbody2D>().velocity = velocity;
	}

	void Update(){
		if (transform.position.x < -13) {
			ObjPool.instance.clouds.putObj (gameObject);
		}
	}

}
