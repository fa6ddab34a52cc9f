// The host's part that the engine's player does on the phone: loads the scene "Start", runs the
// frames at 60 a second and feeds them the player's commands, one a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host {

	const float Frame = 1f / 60;
	public static bool quit;

	static Host(){
		Scenes.Register();
		Application.quitting += () => quit = true;
	}

	/// <summary>
	/// Usage: Example [save file] [--3dtouch] [--radius]. The save file keeps the saved values
	/// (the leaderboard beside it); --3dtouch or --radius make a device that reports pressure or
	/// touch radius.
	/// </summary>
	public static void Main(string[] args){
		string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		Easy3DTouch.pressureReported = args.Contains("--3dtouch");
		Easy3DTouch.radiusReported = args.Contains("--radius");
		Launch(args.FirstOrDefault(a => !a.StartsWith("--")) ?? Path.Combine(home, ".plane-game-save"));
		string line;
		while (!quit && (line = Console.ReadLine()) != null) {
			Do(line);
		}
	}

	/// <summary>Starts the game with the values kept in that file (null: in memory).</summary>
	public static void Launch(string saveFile){
		quit = false;
		PlayerPrefs.UseFile(saveFile);
		GooglePlayGames.PlayGamesPlatform.UseFile(saveFile == null ? null : saveFile + ".leaderboard");
		SceneManager.LoadScene("Start");
		Frames(1);
	}

	public static void Do(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case null:
			return;
		case "click":
			Click(words[1].Split('.'), words.Skip(2).FirstOrDefault());
			break;
		case "hold":
			Input.TouchDown(Number(words, 1, 0.2f), Number(words, 2, 20));
			break;
		case "release":
			Input.TouchUp();
			break;
		case "key":
			Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
			break;
		case "wait":
			Frames((int)Math.Round(Number(words, 1, 0) * 60));
			return;
		case "show":
			Show();
			return;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		Frames(1);
	}

	public static void Frames(int count){
		for (int i = 0; i < count && !quit; i++) {
			Engine.Step(Frame);
		}
	}

	/// <summary>A button press: calls that handler of the scene's script, as the engine's button does.</summary>
	static void Click(string[] target, string argument){
		Type type = typeof(Data).Assembly.GetType(target[0]);
		MethodInfo method = type == null || target.Length < 2 ? null : type.GetMethod(target[1]);
		Object script = method == null ? null : Object.FindObjectOfType(type);
		if (script == null) {
			Console.WriteLine("no such button: " + string.Join(".", target));
			return;
		}
		object[] args = method.GetParameters()
			.Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		try {
			method.Invoke(script, args);
		} catch (TargetInvocationException e) {
			Console.Error.WriteLine(e.InnerException);
		}
	}

	/// <summary>The screen as text: Data's counts, the shown panels and texts, and where the world's objects are.</summary>
	static void Show(){
		Data data = Data.instance;
		Console.WriteLine("scene " + Scenes.current + ": score " + data.scores + ", best " + data.bestScore
			+ ", stars " + data.starsCount + (Time.timeScale == 0 ? " (frozen)" : ""));
		Console.WriteLine("shown: " + string.Join(", ", Scenes.ui.Where(o => o.activeInHierarchy).Select(PathOf)));
		Console.WriteLine("texts: " + string.Join(" | ", Object.FindObjectsOfType(typeof(Text)).Cast<Text>()
			.Where(t => t.enabled && t.text != "").Select(t => t.gameObject.name + " \"" + t.text.Replace("\n", " ").Trim() + "\"")));
		Console.WriteLine("world: " + string.Join(", ", Object.FindObjectsOfType(typeof(Renderer)).Cast<Renderer>()
			.Select(r => r.gameObject.name + " " + (Vector2)r.transform.position).OrderBy(o => o)));
	}

	static string PathOf(GameObject go){
		Transform parent = go.transform.parent;
		return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
	}

	static float Number(string[] words, int index, float otherwise){
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : otherwise;
	}
}
