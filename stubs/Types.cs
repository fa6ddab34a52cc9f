// Stand-in for the Unity engine's plain types and services (not the engine itself): vectors,
// random numbers, time, screen, input that the host sets, saved values, application, sound and
// UI text. No renderer and no sound: a sound only knows whether it plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b){ return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float k){ return new Vector2(a.x * k, a.y * k); }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
		public override string ToString(){ return string.Format("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static bool operator ==(Vector3 a, Vector3 b){ return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
		public override bool Equals(object other){ return other is Vector3 v && this == v; }
		public override int GetHashCode(){ return (x, y, z).GetHashCode(); }
	}

	public static class Random {

		static System.Random generator = new System.Random();

		public static float value { get { return (float)generator.NextDouble(); } }

		public static void InitState(int seed){
			generator = new System.Random(seed);
		}

		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}
	}

	public static class Time {

		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen {

		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { Space, Escape }

	public struct Touch {

		public TouchPhase phase;
		public float pressure;
		public float maximumPossiblePressure;
		public float radius;
	}

	/// <summary>One finger and the keys, as the host sets them; a touch also holds mouse button 0, as on phones.</summary>
	public static class Input {

		static Touch? touch;
		static KeyCode? key;

		public static int touchCount { get { return touch == null ? 0 : 1; } }

		public static Touch GetTouch(int index){
			return touch.Value;
		}

		public static bool GetMouseButton(int button){
			return button == 0 && touch != null && touch.Value.phase != TouchPhase.Ended;
		}

		public static bool GetKey(KeyCode code){
			return key == code;
		}

		/// <summary>A finger goes down, with a pressure from 0 to 1 and a radius in pixels.</summary>
		public static void TouchDown(float pressure, float radius){
			touch = new Touch { phase = TouchPhase.Began, pressure = pressure, maximumPossiblePressure = 1, radius = radius };
		}

		public static void TouchUp(){
			if (touch != null) {
				touch = new Touch { phase = TouchPhase.Ended };
			}
		}

		/// <summary>A key held down for one frame.</summary>
		public static void PressKey(KeyCode code){
			key = code;
		}

		internal static void EndFrame(){
			key = null;
			if (touch != null) {
				Touch held = touch.Value;
				held.phase = TouchPhase.Stationary;
				touch = touch.Value.phase == TouchPhase.Ended ? (Touch?)null : held;
			}
		}
	}

	/// <summary>Whole numbers by name, kept in a file when the host names one, else in memory.</summary>
	class SavedNumbers {

		readonly Dictionary<string, long> values = new Dictionary<string, long>();
		string file;

		internal IEnumerable<KeyValuePair<string, long>> all { get { return values; } }

		internal void UseFile(string path){
			file = path;
			values.Clear();
			if (path != null && File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int sign = line.LastIndexOf('=');
					values[line.Substring(0, sign)] = long.Parse(line.Substring(sign + 1));
				}
			}
		}

		internal long Get(string key){
			long value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		internal void Set(string key, long value){
			values[key] = value;
			if (file != null) {
				File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
			}
		}
	}

	public static class PlayerPrefs {

		static readonly SavedNumbers saved = new SavedNumbers();

		/// <summary>Keeps the values in that file (null: in memory), starting from what it holds.</summary>
		public static void UseFile(string path){
			saved.UseFile(path);
		}

		public static int GetInt(string key){
			return (int)saved.Get(key);
		}

		public static void SetInt(string key, int value){
			saved.Set(key, value);
		}
	}

	public enum RuntimePlatform { Android }

	public enum SystemLanguage { English, Russian }

	public static class Application {

		public static int targetFrameRate = -1;

		/// <summary>Raised by Quit; the host ends its run.</summary>
		public static event Action quitting;

		/// <summary>The device the game is made for.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>From the machine's LANG.</summary>
		public static SystemLanguage systemLanguage {
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static void Quit(){
			Console.WriteLine("[quit]");
			quitting?.Invoke();
		}

		public static void OpenURL(string url){
			Console.WriteLine("[open] " + url);
		}
	}

	public static class QualitySettings {

		public static int vSyncCount = 1;
	}

	public static class Debug {

		public static void Log(object message){
			Console.WriteLine(message);
		}

		public static void LogError(object message){
			Console.WriteLine("Error: " + message);
		}
	}

	public class AudioSource : Component {

		public float pitch = 1;
		public bool isPlaying;

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public static class AudioListener {

		public static bool pause;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {

	public class Text : Component {

		public string text = "";
		public bool enabled = true;
	}
}
