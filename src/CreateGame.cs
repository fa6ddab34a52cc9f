/*
 * Builds a play session: it picks one of three worlds, spawns that world's background and the
 * player chosen in Data, fills ObjPool with mountains, clouds, enemies, explosions and stars, then
 * starts self-rescheduling Invoke loops that pull objects from those pools. The enemy and mountain
 * loops shorten their waits as Data.instance.scores rises. The pools must be filled before the
 * first Invoke fires, so Start calls createPools ahead of the Invoke calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateGame : MonoBehaviour {

	public World world_1;
	public World world_2;
	public World world_3;
	public Enemies enemies;
	public Players players;

	World world;
	List<World> listWorlds;
	List<GameObject> listMountains;
	List<GameObject> listClouds;
	List<GameObject> listEnemies;

	public GameObject explosion;
	public GameObject star;

	int MOUNTAINS_COUNT = 20;
	int CLOUDS_COUNT = 20;
	int ENEMIES_COUNT = 20;
	int EXPLOSIONS_COUNT = 10;
	int STARS_COUNT = 10;

	int enemy_delay_min = 25;
	int enemy_delay_max = 30;
	int mountain_delay_min = 8;
	int mountain_delay_max = 10;
	int cloud_delay_min = 15;
	int cloud_delay_max = 20;
	int stars_delay_min = 7;
	int stars_delay_max = 15;

	void Start(){

		// #01 определить случайный мир
		listWorlds = new List<World>();
		listWorlds.Add (world_1);
		listWorlds.Add (world_2);
		listWorlds.Add (world_3);
		// Integer Random.Range excludes the upper bound, so this picks index 0, 1 or 2.
		world = listWorlds [Random.Range (0, listWorlds.Count)];
		// An unassigned world slot falls back to world_1.
		if (world == null) {
			world = world_1;
		}

		// #02 создать фон
		GameObject bgd = Instantiate (world.bgd);
		bgd.name = "Background";

		// #03 создать игрока из определнного меню
		GameObject player;
		// Any value outside 1 to 5 uses the first player prefab.
		switch (Data.instance.player_num) {
		case 1:
			player = Instantiate (players.player_1);
			break;
		case 2:
			player = Instantiate (players.player_2);
			break;
		case 3:
			player = Instantiate (players.player_3);
			break;
		case 4:
			player = Instantiate (players.player_4);
			break;
		case 5:
			player = Instantiate (players.player_5);
			break;
		default:
			player = Instantiate (players.player_1);
			break;
		}
		player.name = "Player";

		createPools ();

		// These loops are scheduled by method name, so renaming any of these methods silently
		// stops its spawning.
		Invoke ("CreateEnemy",0f);
		Invoke ("CreateMountain",0f);
		Invoke ("CreateCloudFirst",0f);
		Invoke ("CreateCloud",0f);
		// The first star waits a whole number of seconds from 7 to 14.
		Invoke ("CreateStar", Random.Range(stars_delay_min,stars_delay_max));

	}

	void createPools(){
		
		// Each pooled mountain is a random pick from these 17 prefabs, so a pool of 20 usually
		// repeats some prefabs and may leave others out.
		listMountains = new List<GameObject> {
			world.mountains.mountain_1,
			world.mountains.mountain_2,
			world.mountains.mountain_3,
			world.mountains.mountain_4,
			world.mountains.mountain_5,
			world.mountains.mountain_6,
			world.mountains.mountain_7,
			world.mountains.mountain_8,
			world.mountains.mountain_9,
			world.mountains.mountain_10,
			world.mountains.mountain_11,
			world.mountains.mountain_12,
			world.mountains.mountain_13,
			world.mountains.mountain_14,
			world.mountains.mountain_15,
			world.mountains.mountain_16,
			world.mountains.mountain_17
		};
		for (int i = 0; i < MOUNTAINS_COUNT; i++) {
			ObjPool.instance.mountains.putObj (
				Instantiate (listMountains [Random.Range(0, listMountains.Count)])
			);
		}

		listClouds = new List<GameObject> {
			world.clouds.cloud_1,
			world.clouds.cloud_2,
			world.clouds.cloud_3,
			world.clouds.cloud_4,
			world.clouds.cloud_5,
			world.clouds.cloud_6,
			world.clouds.cloud_7,
			world.clouds.cloud_8,
			world.clouds.cloud_9,
			world.clouds.cloud_10
		};
		for (int i = 0; i < CLOUDS_COUNT; i++) {
			ObjPool.instance.clouds.putObj (
				Instantiate (listClouds [Random.Range(0, listClouds.Count)])
			);
		}

		listEnemies = new List<GameObject> {
			enemies.enemy_1,
			enemies.enemy_2,
			enemies.enemy_3,
			enemies.enemy_4,
			enemies.enemy_5
		};
		for (int i = 0; i < ENEMIES_COUNT; i++) {
			ObjPool.instance.enemies.putObj (
				Instantiate (listEnemies [Random.Range(0, listEnemies.Count)])
			);
		}

		// Explosions and stars use one prefab each, instanced ten times.
		for (int i = 0; i < EXPLOSIONS_COUNT; i++) {
			ObjPool.instance.explosions.putObj (
				Instantiate (explosion)
			);
		}

		for (int i = 0; i < STARS_COUNT; i++) {
			ObjPool.instance.stars.putObj (
				Instantiate (star)
			);
		}

	}

	void CreateEnemy(){
		// The integer range 25 to 29, divided by 10 below, gives a wait of 2.5 to 2.9 seconds. The
		// delay is drawn before the thresholds below change the range, so a new range takes effect
		// on the following cycle.
		float delay = Random.Range (enemy_delay_min, enemy_delay_max);
		ObjPool.instance.enemies.getObj ();
		// At 10 to 14 points the wait is 1.5 to 1.9 s, at 15 to 19 it is 1.0 to 1.4 s, and at 20
		// or more it is 0.5 to 0.9 s. Below 10 points the starting range stays.
		if (Data.instance.scores >= 10 & Data.instance.scores < 15) {
			enemy_delay_min = 15;
			enemy_delay_max = 20;
		}
		if (Data.instance.scores >= 15 & Data.instance.scores < 20) {
			enemy_delay_min = 10;
			enemy_delay_max = 15;
		}
		if (Data.instance.scores >= 20) {
			enemy_delay_min = 5;
			enemy_delay_max = 10;
		}
		Invoke ("CreateEnemy", delay/10);
	}

	void CreateMountain(){
		// This follows the enemy pattern: 8 or 9 becomes 0.8 or 0.9 seconds, and the wait drops
		// step by step to 0.3 or 0.4 seconds at 30 points and above.
		float delay = Random.Range (mountain_delay_min, mountain_delay_max);
		ObjPool.instance.mountains.getObj ();
		if (Data.instance.scores >= 5 & Data.instance.scores < 10) {
			mountain_delay_min = 7;
			mountain_delay_max = 9;
		}
		if (Data.instance.scores >= 10 & Data.instance.scores < 15) {
			mountain_delay_min = 6;
			mountain_delay_max = 8;
		}
		if (Data.instance.scores >= 15 & Data.instance.scores < 20) {
			mountain_delay_min = 5;
			mountain_delay_max = 7;
		}
		if (Data.instance.scores >= 20 & Data.instance.scores < 30) {
			mountain_delay_min = 4;
			mountain_delay_max = 6;
		}
		if (Data.instance.scores >= 30) {
			mountain_delay_min = 3;
			mountain_delay_max = 5;
		}
		Invoke ("CreateMountain", delay/10);
	}

	void CreateStar(){
		// Star and cloud delays are not divided by 10, so their waits are whole seconds (7 to 14
		// for stars, 15 to 19 for clouds) and do not change with the score.
		float delay = Random.Range (stars_delay_min, stars_delay_max);
		ObjPool.instance.stars.getObj ();
		Invoke ("CreateStar", delay);
	}

	/// <summary>
	/// Takes two clouds at once and shifts them 8 to 9 and 19 to 20 units left and up to 1 unit
	/// down from where getObj leaves them, so the sky is not empty while CreateCloud's slower loop
	/// starts. This method runs once and does not reschedule itself.
	/// </summary>
	void CreateCloudFirst(){
		float a = Random.Range (8, 10);
		float b = Random.Range (19, 21);
		GameObject cloud1 = ObjPool.instance.clouds.getObj ();
		cloud1.transform.position = new Vector3 (
			                            cloud1.transform.position.x - a,
			                            cloud1.transform.position.y - Random.value,
			                            cloud1.transform.position.z
		                            );
		GameObject cloud2 = ObjPool.instance.clouds.getObj ();
		cloud2.transform.position = new Vector3 (
			                            cloud2.transform.position.x - b,
			                            cloud2.transform.position.y - Random.value,
			                            cloud2.transform.position.z
		                            );
	}

	void CreateCloud(){
		float delay = Random.Range (cloud_delay_min, cloud_delay_max);
		ObjPool.instance.clouds.getObj ();

		Invoke ("CreateCloud", delay);
	}

	void Update(){
		// On Android the Escape key, which is the back button, quits the app.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Escape)) {
				Application.Quit ();
			}
		}
	}

	/// <summary>
	/// These are inspector groupings of prefab references, which Start and createPools read field
	/// by field.
	/// </summary>
	[System.Serializable]
	public class Mountains{
		public GameObject mountain_1;
		public GameObject mountain_2;
		public GameObject mountain_3;
		public GameObject mountain_4;
		public GameObject mountain_5;
		public GameObject mountain_6;
		public GameObject mountain_7;
		public GameObject mountain_8;
		public GameObject mountain_9;
		public GameObject mountain_10;
		public GameObject mountain_11;
		public GameObject mountain_12;
		public GameObject mountain_13;
		public GameObject mountain_14;
		public GameObject mountain_15;
		public GameObject mountain_16;
		public GameObject mountain_17;
	}

	[System.Serializable]
	public class Clouds{
		public GameObject cloud_1;
		public GameObject cloud_2;
		public GameObject cloud_3;
		public GameObject cloud_4;
		public GameObject cloud_5;
		public GameObject cloud_6;
		public GameObject cloud_7;
		public GameObject cloud_8;
		public GameObject cloud_9;
		public GameObject cloud_10;
	}

	[System.Serializable]
	public class Enemies{
		public GameObject enemy_1;
		public GameObject enemy_2;
		public GameObject enemy_3;
		public GameObject enemy_4;
		public GameObject enemy_5;
	}

	[System.Serializable]
	public class Players{
		public GameObject player_1;
		public GameObject player_2;
		public GameObject player_3;
		public GameObject player_4;
		public GameObject player_5;
	}

	/// <summary>
	/// One selectable theme: a background prefab plus its own mountain and cloud sets.
	/// </summary>
	[System.Serializable]
	public class World{
		public GameObject bgd;
		public Mountains mountains;
		public Clouds clouds;
	}

}
