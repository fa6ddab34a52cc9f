// Stand-in for the Unity engine's 2D physics and camera (not the engine itself): bodies move by
// their velocity each fixed step, boxes that start to overlap send trigger or collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {

		public Vector2 velocity;

		public Vector2 position {
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void MovePosition(Vector2 target){
			position = target;
		}

		/// <summary>A force on a body of mass 1 over one fixed step.</summary>
		public void AddForce(Vector2 force){
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}

	/// <summary>A box of the given size around the object's position plus offset.</summary>
	public class Collider2D : Component {

		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other){
			Vector2 a = (Vector2)transform.position + offset;
			Vector2 b = (Vector2)other.transform.position + other.offset;
			return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
				&& System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Collision2D {
	}

	static class Physics2D {

		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step(float seconds){
			List<GameObject> live = Engine.scene.Where(o => o.activeInHierarchy).ToList();
			foreach (Rigidbody2D body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
				body.position = body.position + body.velocity * seconds;
			}
			List<Collider2D> colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].Overlaps(colliders[j])) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			List<(Collider2D, Collider2D)> entered = now.Where(pair => !touching.Contains(pair)).ToList();
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered) {
				// A pair whose object an earlier message took out of play sends nothing.
				if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) {
					continue;
				}
				if (a.isTrigger || b.isTrigger) {
					a.gameObject.Send("OnTriggerEnter2D", b);
					b.gameObject.Send("OnTriggerEnter2D", a);
				} else {
					a.gameObject.Send("OnCollisionEnter2D", new Collision2D());
					b.gameObject.Send("OnCollisionEnter2D", new Collision2D());
				}
			}
		}
	}

	/// <summary>A blank placeholder for the object's art: only its size.</summary>
	public class Renderer : Component {

		public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
	}

	public struct Bounds {

		public Vector3 size;
	}

	/// <summary>An orthographic camera; Camera.main is the active one tagged MainCamera.</summary>
	public class Camera : Component {

		float orthographicSize = 5;

		public static Camera main {
			get {
				return Engine.scene.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 point){
			float pixels = Screen.height / (2 * orthographicSize);
			Vector3 eye = transform.position;
			return new Vector3((point.x - eye.x) * pixels + Screen.width / 2f, (point.y - eye.y) * pixels + Screen.height / 2f, point.z - eye.z);
		}
	}
}
