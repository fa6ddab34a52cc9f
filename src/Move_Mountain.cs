/*
 * Scrolls a background piece leftward at a score-based speed and returns it to the mountains pool
 * once it passes x = -13. Init runs on every activation. It restores the first recorded position
 * with no rotation and unit scale, and fetches the Rigidbody2D that FixedUpdate drives.
 */
using UnityEngine;

public class Move_Mountain : MonoBehaviour
{
    Vector2 velocity;
	Vector3 initPosition;
	Vector2 initPosition2d;
    Vector2 speed;
    Vector2 newPos;

	Rigidbody2D rigidBody2d;

	void Start()
    {
    }
    void OnEnable()
	{
		Init();
	}

	public void Init() {
		// The first activation keeps the scene position, and recycled pieces return to it.
		if (initPosition == Vector3.zero) {
			initPosition = this.transform.position;
		}
		this.transform.position = new Vector3 (initPosition.x, initPosition.y, initPosition.z);
		this.transform.eulerAngles = Vector3.zero;
		this.transform.localScale = new Vector3(1f, 1f, 1f);
        rigidBody2d = GetComponent<Rigidbody2D>();
        
    }

    void FixedUpdate() {
		// Speed is recomputed each physics step, so it follows the score as it changes. It grows
		// by 1 unit per 5 points, from -6 below 5 to -16 at 50 or more; a score of 12 gives -8.
		if (Data.instance.scores < 5) {
			velocity = new Vector2(-6f, 0f);
		}
		if (Data.instance.scores >= 5 & Data.instance.scores < 10) {
			velocity = new Vector2(-7f, 0f);
		}
		if (Data.instance.scores >= 10 & Data.instance.scores < 15) {
			velocity = new Vector2(-8f, 0f);
		}
		if (Data.instance.scores >= 15 & Data.instance.scores < 20) {
			velocity = new Vector2(-9f, 0f);
		}
		if (Data.instance.scores >= 20 & Data.instance.scores < 25) {
			velocity = new Vector2(-10f, 0f);
		}
		if (Data.instance.scores >= 25 & Data.instance.scores < 30) {
			velocity = new Vector2(-11f, 0f);
		}
		if (Data.instance.scores >= 30 & Data.instance.scores < 35) {
			velocity = new Vector2(-12f, 0f);
		}
		if (Data.instance.scores >= 35 & Data.instance.scores < 40) {
			velocity = new Vector2(-13f, 0f);
		}
		if (Data.instance.scores >= 40 & Data.instance.scores < 45) {
			velocity = new Vector2(-14f, 0f);
		}
		if (Data.instance.scores >= 45 & Data.instance.scores < 50) {
			velocity = new Vector2(-15f, 0f);
		}
		if (Data.instance.scores >= 50) {
			velocity = new Vector2(-16f, 0f);
		}
		rigidBody2d.velocity = velocity;
		
    }

    void Update () {
        // This limit is in world units, unlike the pixel test in Move_Enemies.
        if (this.transform.position.x < -13)
        {
            ObjPool.instance.mountains.putObj(this.gameObject);
        }
    }
}
