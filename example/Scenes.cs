// The host's part that the engine's scene files do: builds the scenes "Start" and "Game" from
// src/'s scripts, sets the fields that the inspector shows, with blank placeholders for the art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scenes.Register puts these builders in SceneManager.scenes, and Engine.LoadScene runs one while
/// Engine.loading is true. No script added here runs Awake or OnEnable until the builder returns,
/// so every field set with Set is already in place when the scripts wake.
/// </summary>
public static class Scenes {

	/// <summary>The panels and buttons of the running scene, which `show` lists while they are shown.</summary>
	public static readonly List<GameObject> ui = new List<GameObject>();
	/// <summary>
	/// Set by Begin to the scene being built; show prints it.
	/// </summary>
	public static string current;

	/// <summary>
	/// Must run before the first LoadScene, which is why Host's static constructor calls it. A name
	/// missing from the dictionary throws at load.
	/// </summary>
	public static void Register(){
		SceneManager.scenes["Start"] = BuildStart;
		SceneManager.scenes["Game"] = BuildGame;
	}

	static void BuildStart(){
		Data data = Begin("Start");

		CreateStart start = new GameObject("CreateStart").AddComponent<CreateStart>();
		start.resetBtn = Panel("resetBtn", null, true);
		// Clouds spread across the menu. For i = 1 the cloud sits at (-6, 3); for i = 3 at (2, 4);
		// for i = 6 at (14, 4).
		for (int i = 1; i <= 6; i++) {
			Set(start, "cloud_" + i, Body("menu_cloud", 4 * i - 10, 4 - i % 3));
		}
		MakeOnClicks();
		new GameObject("OnClicksShop").AddComponent<OnClicksShop>();

		// panelShop starts inactive, so CreateShop and the planes below it stay disabled until the
		// panel is shown.
		CreateShop shop = data.panelShop.AddComponent<CreateShop>();
		for (int i = 1; i <= 5; i++) {
			GameObject plane = Panel("plane" + i, data.panelShop, true);
			Panel("btn_buy", plane, true);
			Panel("btn_item_selected", plane, false);
			Set(shop, "plane" + i, plane);
		}
		shop.restore_btn = Panel("restore_btn", data.panelShop, true);
		// Only planes 2 to 5 get a price label.
		for (int i = 2; i <= 5; i++) {
			Set(shop, "price" + i, Label("price" + i, data.panelShop));
		}
		shop.starsCount = Label("starsCount", data.panelShop);
	}

	static void BuildGame(){
		Data data = Begin("Game");
		// Scripts wake in the order their objects were made. Begin's Localization, Data and
		// AdsManager come first, then ObjPool, then CreateGame.
		new GameObject("ObjPool").AddComponent<ObjPool>();
		GameObject eye = new GameObject("Main Camera");
		eye.tag = "MainCamera";
		// Camera.main is this object. With orthographic size 5 on a 720-pixel-high screen, one
		// unit is 72 pixels.
		eye.transform.position = new Vector3(0, 0, -10);
		eye.AddComponent<Camera>();

		CreateGame game = new GameObject("CreateGame").AddComponent<CreateGame>();
		game.world_1 = World(1);
		game.world_2 = World(2);
		game.world_3 = World(3);
		game.enemies = new CreateGame.Enemies();
		game.players = new CreateGame.Players();
		for (int i = 1; i <= 5; i++) {
			// x = 12 maps to 12 * 72 + 640 = 1504 pixels, past the 1280-pixel screen width, so
			// enemies start off screen.
			GameObject enemy = Body("enemy" + i, 12, 3.5f);
			enemy.tag = "Enemy";
			enemy.AddComponent<Move_Enemies>();
			Box(enemy, 1, 0.5f, false, 0);
			// The tall trigger just behind the enemy scores for the plane that passes it.
			Box(enemy, 0.5f, 20, true, 1);
			// Prefab takes the object out of the scene, so its scripts never go live. Only copies
			// made by Instantiate run.
			Set(game.enemies, "enemy_" + i, Engine.Prefab(enemy));

			GameObject plane = new GameObject("plane" + i);
			plane.tag = "Player";
			plane.transform.position = new Vector3(-4, 0, 0);
			plane.AddComponent<Player>();
			plane.AddComponent<Rigidbody2D>();
			Box(plane, 1, 0.5f, false, 0);
			// The parent setter keeps the world position, so the art sits at the plane's own
			// point.
			Art("plane" + i, -4, 0).transform.parent = plane.transform;
			Set(game.players, "player_" + i, Engine.Prefab(plane));
		}
		GameObject explosion = Art("explosion", 0, 0);
		explosion.AddComponent<ExplosionPutPool>();
		game.explosion = Engine.Prefab(explosion);
		GameObject star = Body("star", 12, 3.5f);
		star.AddComponent<Move_Stars>();
		Box(star, 0.5f, 0.5f, true, 0);
		game.star = Engine.Prefab(star);

		GameOver over = data.panelGameOver.AddComponent<GameOver>();
		over.score = Label("score", data.panelGameOver);
		over.bestScore = Label("best", data.panelGameOver);
		MakeOnClicks();
	}

	/// <summary>
	/// What both scenes start with: Localization, then Data with its panels, texts and sounds,
	/// then AdsManager (each reads the one before when it is enabled).
	/// </summary>
	static Data Begin(string scene){
		current = scene;
		// Panels of the previous scene are dropped, so show lists only this scene's panels.
		ui.Clear();
		new GameObject("Localization").AddComponent<Localization>();
		Data data = new GameObject("Data").AddComponent<Data>();
		// btnRewAd is a child of this hidden panel, so it stays hidden while panelGameOver is.
		data.panelGameOver = Panel("panelGameOver", null, false);
		data.panelScores = Panel("panelScores", null, false);
		data.panelShop = Panel("panelShop", null, false);
		data.panelRateIt = Panel("panelRateIt", null, false);
		data.btnRewAd = Panel("btnRewAd", data.panelGameOver, false);
		foreach (string sound in new[] { "snd_contact", "snd_fly", "snd_tap" }) {
			GameObject source = new GameObject(sound);
			source.AddComponent<AudioSource>();
			Set(data, sound, source);
		}
		foreach (string text in new[] { "Tap", "NewRecord", "ThreeD" }) {
			Set(data, text, Label(text, data.panelScores));
		}
		// The other labels keep empty text, and show skips empty texts until a script fills them.
		data.NewRecord.text = "New record";
		foreach (string text in new[] { "RateIt", "RateItBtnYes", "RateItBtnLater", "RateItBtnNever" }) {
			Set(data, text, Label(text, data.panelRateIt));
		}
		new GameObject("AdsManager").AddComponent<AdsManager>();
		return data;
	}

	static void MakeOnClicks(){
		OnClicks clicks = new GameObject("OnClicks").AddComponent<OnClicks>();
		clicks.soundOnBtn = Panel("soundOnBtn", null, true);
		clicks.soundOffBtn = Panel("soundOffBtn", null, false);
	}

	static CreateGame.World World(int number){
		string prefix = "world" + number + "_";
		CreateGame.World world = new CreateGame.World {
			bgd = Engine.Prefab(Art(prefix + "background", 0, 0)),
			mountains = new CreateGame.Mountains(),
			clouds = new CreateGame.Clouds()
		};
		// Each of the 17 mountains and 10 clouds is its own prefab, named for example
		// "world2_mountain".
		for (int i = 1; i <= 17; i++) {
			GameObject mountain = Body(prefix + "mountain", 12, -4.5f);
			mountain.AddComponent<Move_Mountain>();
			// Centred at y = -4.5, the 2-by-2 box spans y from -5.5 to -3.5.
			Box(mountain, 2, 2, false, 0);
			Set(world.mountains, "mountain_" + i, Engine.Prefab(mountain));
		}
		for (int i = 1; i <= 10; i++) {
			GameObject cloud = Body(prefix + "cloud", 12, 4.5f);
			cloud.AddComponent<Move_Clouds>();
			Set(world.clouds, "cloud_" + i, Engine.Prefab(cloud));
		}
		return world;
	}

	static GameObject Art(string name, float x, float y){
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		// The blank Renderer is what lets show list this object under "world".
		go.AddComponent<Renderer>();
		return go;
	}

	static GameObject Body(string name, float x, float y){
		GameObject go = Art(name, x, y);
		// Velocity starts at zero, so the body stays put until a script moves it.
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	static void Box(GameObject go, float width, float height, bool trigger, float behind){
		Collider2D box = go.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		// The offset moves the box along x only; a positive value shifts it right.
		box.offset = new Vector2(behind, 0);
		box.isTrigger = trigger;
	}

	static GameObject Panel(string name, GameObject parent, bool active){
		GameObject panel = new GameObject(name);
		panel.SetActive(active);
		if (parent != null) {
			panel.transform.parent = parent.transform;
		}
		// Every panel is recorded here. show keeps only those active in the hierarchy, so an
		// active child of a hidden panel is not listed.
		ui.Add(panel);
		return panel;
	}

	static Text Label(string name, GameObject parent){
		GameObject label = new GameObject(name);
		// The parent must not be null. Labels are not added to ui, so show lists them under texts,
		// not as shown panels.
		label.transform.parent = parent.transform;
		return label.AddComponent<Text>();
	}

	/// <summary>Sets a field as the inspector does.</summary>
	static void Set(object target, string field, object value){
		// GetField finds only public fields. A misspelled name gives null and a
		// NullReferenceException.
		target.GetType().GetField(field).SetValue(target, value);
	}
}
