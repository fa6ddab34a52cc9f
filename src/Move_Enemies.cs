/*
 * Spawns and moves an obstacle that the pool reuses. Each activation runs Init, which puts it back
 * at its first-seen position with a random drop below it and gives it a leftward speed picked from
 * the current score band. Update returns it to ObjPool once it leaves the screen. Any collision
 * runs Die, which adds an explosion and sound only inside the screen width and then recycles it.
 */
using UnityEngine;

public class Move_Enemies : MonoBehaviour {
    Vector2 force;
    Vector2 velocity;
    Vector3 initPosition;
    Rigidbody2D rigidBody2d;
    float range = 4f;

    void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        // The first activation records the spawn point and later ones reuse it, so a recycled
        // enemy restarts from the same place rather than from where it was put away.
        if (initPosition == Vector3.zero) {
            initPosition = this.transform.position;
        }
        // Random.value lies in [0, 1], so y drops by 0 to 4 units.
        this.transform.position = new Vector3 (initPosition.x, initPosition.y - range * Random.value, initPosition.z);
        this.transform.eulerAngles = Vector3.zero;
        this.transform.localScale = new Vector3(1f, 1f, 1f);
        rigidBody2d = GetComponent<Rigidbody2D>();
        // The bands do not overlap and together cover every score, so one branch sets velocity.
        // Integer Random.Range excludes its upper bound: a score of 7 uses Random.Range(4, 6),
        // giving a speed of -4 or -5.
        if (Data.instance.scores < 5) {
            velocity = new Vector2(-Random.Range(2,4), 0f);
        }
        if (Data.instance.scores >= 5 & Data.instance.scores < 10) {
            velocity = new Vector2(-Random.Range(4, 6), 0f);
        }
        if (Data.instance.scores >= 10 & Data.instance.scores < 15) {
            velocity = new Vector2(-Random.Range(5, 7), 0f);
        }
        if (Data.instance.scores >= 15 & Data.instance.scores < 20) {
            velocity = new Vector2(-Random.Range(6, 8), 0f);
        }
        if (Data.instance.scores >= 20 & Data.instance.scores < 25) {
            velocity = new Vector2(-Random.Range(7, 9), 0f);
        }
        if (Data.instance.scores >= 25 & Data.instance.scores < 30) {
            velocity = new Vector2(-Random.Range(8, 10), 0f);
        }
        if (Data.instance.scores >= 30 & Data.instance.scores < 35) {
            velocity = new Vector2(-Random.Range(9, 11), 0f);
        }
        if (Data.instance.scores >= 35 & Data.instance.scores < 40) {
            velocity = new Vector2(-Random.Range(10, 12), 0f);
        }
        if (Data.instance.scores >= 40 & Data.instance.scores < 45) {
            velocity = new Vector2(-Random.Range(11, 13), 0f);
        }
        if (Data.instance.scores >= 45 & Data.instance.scores < 50) {
            velocity = new Vector2(-Random.Range(12, 14), 0f);
        }
        if (Data.instance.scores >= 50) {
            velocity = new Vector2(-Random.Range(13, 15), 0f);
        }
        rigidBody2d.velocity = velocity;
        force = new Vector2(0f, 0f);
        
    }

    void Update () {
        Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);
        // These are pixel coordinates: the enemy is recycled 300 px past the left edge or 5 px
        // beyond the top or bottom.
        if (pos.x < -300 | pos.y > Screen.height+5 | pos.y < -5) {
            ObjPool.instance.enemies.putObj(this.gameObject);
        }
    }

    void FixedUpdate () {
        rigidBody2d.AddForce(force);
    }

    void OnCollisionEnter2D (Collision2D other) {
        Die();
    }

    void Die () {
        Vector2 pos = Camera.main.WorldToScreenPoint(transform.position);
        // Outside the visible width there is no explosion or sound, but the enemy is recycled
        // either way.
        if (pos.x > 0 & pos.x < Screen.width) { 
            // getObj returns null when the explosion pool is empty; the hit then shows no explosion.
            GameObject explosion = ObjPool.instance.explosions.getObj();
            if (explosion != null)
                explosion.transform.position = this.gameObject.transform.position;
            Data.instance.audio_contact.Play();
        }
        ObjPool.instance.enemies.putObj(this.gameObject);
    }
}
