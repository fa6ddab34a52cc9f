using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, from a save file with the given values, and drives it
/// with the example's commands; what the game prints is kept in output.
/// </summary>
public abstract class GameTest : IDisposable {

	protected readonly StringWriter output = new StringWriter();
	readonly string saveFile = Path.GetTempFileName();
	readonly TextWriter console = Console.Out;

	protected GameTest(){
		UnityEngine.Random.InitState(7);
		Time.timeScale = 1;
		Input.TouchUp();
		Advertisement.ready = true;
		Advertisement.outcome = ShowResult.Finished;
		Easy3DTouch.pressureReported = Easy3DTouch.radiusReported = false;
		Store.paid = false;
		Console.SetOut(output);
	}

	public void Dispose(){
		Console.SetOut(console);
		File.Delete(saveFile);
		File.Delete(saveFile + ".leaderboard");
	}

	/// <summary>Launches with saved values such as "BestScore=15 RA=12", or with those kept so far.</summary>
	protected void Launch(string saved = null){
		if (saved != null) {
			File.WriteAllLines(saveFile, saved.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		Host.Launch(saveFile);
	}

	protected void Play(params string[] commands){
		foreach (string command in commands) {
			Host.Do(command);
		}
	}

	protected static Data data { get { return Data.instance; } }

	protected static Player plane { get { return FindObject<Player>(); } }

	protected static T FindObject<T>() where T : UnityEngine.Object {
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static int Count(string name){
		return UnityEngine.Object.FindObjectsOfType(typeof(Renderer)).Count(r => ((Renderer)r).gameObject.name == name);
	}

	protected int Saved(string key){
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>Taps to start and lets the plane fall until it dies.</summary>
	protected void Crash(){
		Play("hold", "release");
		for (int frame = 0; frame < 600 && plane != null; frame++) {
			Host.Frames(1);
		}
	}

	/// <summary>Dies that many times, restarting between the runs.</summary>
	protected void Die(int times){
		for (int death = 1; death <= times; death++) {
			if (death > 1) {
				Play("click OnClicks.reStartGame");
			}
			Crash();
		}
	}

	/// <summary>
	/// Holds and releases as a player would, to keep the plane near that height, until it dies,
	/// the time is up or the goal is met.
	/// </summary>
	protected void Fly(float height, float seconds, Func<bool> goal = null){
		float last = plane.transform.position.y;
		bool holding = Input.touchCount > 0;
		for (int frame = 0; frame < seconds * 60 && plane != null && !(goal != null && goal()); frame++) {
			float y = plane.transform.position.y;
			bool up = y + 0.5f * (y - last) * 60 < height;
			last = y;
			if (up != holding) {
				holding = up;
				Play(up ? "hold" : "release");
			} else {
				Host.Frames(1);
			}
		}
	}
}
