// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, only the members that the
// game and the example call. Not Unity's code. A GameObject marked as a prefab is a template: it does not run and
// is not found by tag, search or ray; Instantiate makes live clones of it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		public override string ToString () { return name + " (" + GetType() + ")"; }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				clone.Add(c.Copy());
			}
			return clone;
		}

		// Takes effect at the frame's end, as in Unity.
		public static void Destroy (GameObject obj) { Engine.doomed.Add(obj); }

		public static void DontDestroyOnLoad (GameObject target) { target.kept = true; }

		public static T[] FindObjectsOfType<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject o in Engine.Live()) {
				found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)c));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool prefab;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T> () where T : Component, new() {
			return (T)Add(new T());
		}

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add(c);
			if (!prefab && c is MonoBehaviour) {
				Engine.Send((MonoBehaviour)c, "Awake");
				Engine.Send((MonoBehaviour)c, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find(c => c is T);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Live().Find(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal virtual Component Copy () {
			// A shallow copy: fields that point at the original or its components still do, where
			// Unity's Instantiate redirects them to the clone.
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour) {
				((MonoBehaviour)c).started = false;
			}
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Run(this, routine); }
	}

	// A child keeps its place beside its parent; the parent's rotation and scale are not passed on.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Quaternion turn = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// Kept at unit length; a zero quaternion becomes the identity.
		public Quaternion rotation {
			get { return turn; }
			set {
				float n = (float)System.Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				turn = n < 1e-6f ? Quaternion.identity : new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			// Same as eulerAngles in this stub; in Unity it is the rotation relative to the
			// parent.
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public void Rotate (Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}
}
