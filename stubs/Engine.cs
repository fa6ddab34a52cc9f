// Stand-in for the Unity engine (not the engine itself): the running scene's objects, their
// scripts' messages and the frame loop, which the host drives with Engine.Step. No renderer, no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		/// <summary>Copies a prefab or scene object into the running scene, active like the original.</summary>
		public static T Instantiate<T>(T original) where T : Object {
			GameObject copy = ((GameObject)(Object)original).Copy(null);
			copy.name = original.name + "(Clone)";
			return (T)(Object)copy;
		}

		/// <summary>The scripts or components of that type on the active objects of the running scene.</summary>
		public static Object[] FindObjectsOfType(Type type){
			return Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static Object FindObjectOfType(Type type){
			return FindObjectsOfType(type).FirstOrDefault();
		}
	}

	public class GameObject : Object {

		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object"){
		}

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){
			if (active == value) {
				return;
			}
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Refresh();
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		internal GameObject Copy(Transform parent){
			GameObject copy = (GameObject)MemberwiseClone();
			copy.components = components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.Attach(parent);
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			copy.inScene = true;
			Engine.scene.Add(copy);
			if (parent == null) {
				Engine.Refresh(copy);
			}
			return copy;
		}

		/// <summary>Sends an engine message to every enabled script of this object.</summary>
		internal void Send(string message, params object[] args){
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				if (script.isEnabled) {
					script.Send(message, args);
				}
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject owner){
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {

		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				Attach(value);
				position = keep;
				Engine.Refresh(gameObject);
			}
		}

		public Transform Find(string childName){
			return children.FirstOrDefault(c => c.gameObject.name == childName);
		}

		internal void Attach(Transform newParent){
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component {

		bool awoken;
		bool started;
		internal bool isEnabled;

		/// <summary>Calls the named method of this script after that much scaled time.</summary>
		public void Invoke(string methodName, float time){
			Engine.invokes.Add(new Engine.Call { script = this, method = methodName, time = Engine.time + time });
		}

		internal override Component CopyTo(GameObject owner){
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = copy.isEnabled = false;
			return copy;
		}

		/// <summary>Runs Awake (once) and OnEnable, or OnDisable, when the script's live state changes.</summary>
		internal void Refresh(){
			bool live = gameObject.inScene && !Engine.loading && gameObject.activeInHierarchy;
			if (live == isEnabled) {
				return;
			}
			isEnabled = live;
			if (live) {
				if (!awoken) {
					awoken = true;
					Send("Awake");
				}
				Send("OnEnable");
			} else {
				Send("OnDisable");
			}
		}

		/// <summary>A frame message (null: none); Start runs once before the first one.</summary>
		internal void Tick(string message){
			if (!started) {
				started = true;
				Send("Start");
			}
			if (message != null) {
				Send(message);
			}
		}

		internal void Send(string message, params object[] args){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke(this, args);
			} catch (TargetInvocationException e) {
				// The engine logs a script's exception and goes on with the frame.
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	/// <summary>The frame loop, which the host calls once a frame.</summary>
	public static class Engine {

		internal class Call {
			public MonoBehaviour script;
			public string method;
			public float time;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static bool loading;
		internal static float time;
		static float fixedTime;
		static bool stepping;
		static string pendingScene;

		/// <summary>Takes an object that the host made out of the running scene, as a prefab.</summary>
		public static GameObject Prefab(GameObject go){
			scene.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children) {
				Prefab(child.gameObject);
			}
			return go;
		}

		/// <summary>
		/// One frame: FixedUpdate and physics in fixed steps of scaled time, then Update, due Invokes,
		/// Start of new scripts, and a scene load asked for during the frame.
		/// </summary>
		public static void Step(float seconds){
			stepping = true;
			fixedTime += seconds * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Tick("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			Tick("Update");
			foreach (Call call in invokes.Where(c => c.time <= time).ToList()) {
				invokes.Remove(call);
				call.script.Send(call.method);
			}
			// Scripts that came into play during the frame start at its end.
			Tick(null);
			Input.EndFrame();
			stepping = false;
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		static void Tick(string message){
			foreach (MonoBehaviour script in scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				if (script.isEnabled) {
					script.Tick(message);
				}
			}
		}

		internal static void Refresh(GameObject go){
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList()) {
				script.Refresh();
			}
			foreach (Transform child in go.transform.children.ToList()) {
				Refresh(child.gameObject);
			}
		}

		/// <summary>
		/// Disables and drops the running scene, then has the host build the named one; during a
		/// frame this waits for the frame's end.
		/// </summary>
		internal static void LoadScene(string name){
			if (stepping) {
				pendingScene = name;
				return;
			}
			List<GameObject> old = scene;
			scene = new List<GameObject>();
			invokes.Clear();
			old.ForEach(o => o.inScene = false);
			RefreshScripts(old);
			loading = true;
			try {
				SceneManagement.SceneManager.scenes[name]();
			} finally {
				loading = false;
			}
			RefreshScripts(scene);
		}

		/// <summary>Each script of these objects once, in the objects' order.</summary>
		static void RefreshScripts(List<GameObject> objects){
			foreach (MonoBehaviour script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				script.Refresh();
			}
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		/// <summary>The host's builders of the scenes, by name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void LoadScene(string sceneName){
			Engine.LoadScene(sceneName);
		}
	}
}
