// Stand-in for the Unity engine (UnityEngine): colliders, cameras and rays, only the members that the game and the
// example call. Not Unity's code and no physics engine: boxes stay aligned with the world's axes, and rays run along +z.
namespace UnityEngine {
	public class BoxCollider : Component {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		// The world box: the position plus the center turned by the rotation, the size scaled by localScale.
		internal Vector3 Middle () { return transform.position + transform.rotation * center; }

		internal Vector3 Half () {
			Vector3 scale = transform.localScale;
			return new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) / 2f;
		}

		internal bool Overlaps (BoxCollider other) {
			Vector3 a = Middle(), b = other.Middle(), ha = Half(), hb = other.Half();
			return System.Math.Abs(a.x - b.x) < ha.x + hb.x && System.Math.Abs(a.y - b.y) < ha.y + hb.y && System.Math.Abs(a.z - b.z) < ha.z + hb.z;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		/// <summary>
		/// Never sleeps here, while a resting Unity body does.
		/// </summary>
		public bool IsSleeping () { return false; }
		public void WakeUp () { }
	}

	public class Collision { }

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public BoxCollider collider;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged == null ? null : tagged.GetComponent<Camera>();
			}
		}

		// A ray forward from the camera, moved one world unit for every 100 pixels from the screen's centre.
		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0) / 100f;
			return new Ray { origin = transform.position + offset };
		}
	}

	public static class Physics {
		// The nearest collider ahead whose box the ray crosses.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
				Vector3 middle = box.Middle(), half = box.Half();
				// A box the ray starts inside counts, at distance 0; Unity's Raycast misses such a
				// box.
				float distance = System.Math.Max(0f, middle.z - half.z - ray.origin.z);
				if (System.Math.Abs(ray.origin.x - middle.x) <= half.x && System.Math.Abs(ray.origin.y - middle.y) <= half.y
					&& middle.z + half.z >= ray.origin.z && distance < nearest) {
					nearest = distance;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
