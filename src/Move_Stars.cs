/*
 * Moves a collectible across the screen and counts it when the player touches it. Init places it
 * up to 4 units below its first recorded position, and FixedUpdate applies the same score-based
 * leftward speed as Move_Mountain. Update returns it to the stars pool past x = -13. On trigger
 * contact the player's solid collider collects it, the player's trigger collider is ignored,
 * Enemy-tagged objects leave it alone and anything else recycles it.
 */
using UnityEngine;

public class Move_Stars : MonoBehaviour {
    Vector2 force;
    Vector2 velocity;
    Vector3 initPosition;
    Rigidbody2D rigidBody2d;
    float range = 4f;
    void Start() {
        // The body is fetched in Start, which Unity calls after the first OnEnable; Init does not
        // use it, and FixedUpdate only runs after Start.
        rigidBody2d = GetComponent<Rigidbody2D>();
    }
    void OnEnable () {
        Init();
    }

    public void Init() {
        if (initPosition == Vector3.zero) {
            initPosition = this.transform.position;
        }
        this.transform.position = new Vector3 (initPosition.x, initPosition.y - range * Random.value, initPosition.z);
        this.transform.eulerAngles = Vector3.zero;
        this.transform.localScale = new Vector3(1f, 1f, 1f);
        
    }

    void FixedUpdate() {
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
        if (this.transform.position.x < -13)
        {
            ObjPool.instance.stars.putObj(this.gameObject);
        }
    }
    
    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.tag == "Player" )
        {
            // A Player-tagged trigger collider returns early, so the star stays. Only the solid
            // collider adds a star, saves the total and plays the tap sound, then falls through to
            // be recycled.
            if (!other.isTrigger) {
                Data.instance.starsCount++;
                PlayerPrefs.SetInt("StarsCount", Data.instance.starsCount);
                Data.instance.audio_tap.Play();
            } else
            {
                return;
            }
        }
        // Enemy-tagged contacts leave the star in place; everything else, including a collected
        // star, goes back to the pool.
        if (other.tag != "Enemy")
        {
            ObjPool.instance.stars.putObj(this.gameObject);
        }
    }
}
