// Plain stand-in for the Unity engine's 2D physics, written from what this project's scripts call:
// boxes without rotation, gravity, forces, push-out from solid colliders, contact messages and raycasts.
// Not Unity's code.
namespace UnityEngine {
	public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		/// <summary>
		/// angularDrag and constraints are only stored. No rotation is simulated, so neither has
		/// any effect, unlike in Unity.
		/// </summary>
		public float angularDrag;
		public bool isKinematic;
		public RigidbodyConstraints2D constraints;
		Vector2 force;
		public void AddForce(Vector2 f) => force += f;

		internal void Step() {
			// Force changes velocity with no mass involved, which matches Unity only at its
			// default mass of 1. The force is cleared after each step.
			velocity += force * Time.deltaTime + new Vector2(0, -9.81f * gravityScale * Time.deltaTime);
			force = new Vector2();
			transform.position += (Vector3)(velocity * Time.deltaTime);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		// How far this box and another overlap along x and y (negative: the gap between them).
		internal Vector2 Overlap(BoxCollider2D o) {
			Vector3 d = o.transform.position - transform.position;
			return new Vector2(Half(this).x + Half(o).x - Mathf.Abs(d.x), Half(this).y + Half(o).y - Mathf.Abs(d.y));
		}
		internal static Vector2 Half(BoxCollider2D c) => new Vector2(Mathf.Abs(c.size.x * c.transform.localScale.x) / 2, Mathf.Abs(c.size.y * c.transform.localScale.y) / 2);
	}

	public class Collision2D {
		public Collider2D collider;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public Transform transform => collider?.transform;
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D {
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new();

		// The nearest collider on the mask's layers that the segment from origin meets.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, LayerMask layerMask) {
			RaycastHit2D hit = default;
			float best = float.MaxValue;
			foreach (var c in UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Where(c => (layerMask.value >> c.gameObject.layer & 1) != 0)) {
				Vector2 p = c.transform.position, h = BoxCollider2D.Half(c);
				float near = 0, far = distance;
				foreach (var (o, d, lo, hi) in new[] { (origin.x, direction.x, p.x - h.x, p.x + h.x), (origin.y, direction.y, p.y - h.y, p.y + h.y) }) {
					if (d == 0) {
						if (o < lo || o > hi) far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = MathF.Max(near, MathF.Min(t1, t2));
					far = MathF.Min(far, MathF.Max(t1, t2));
				}
				if (near <= far && near < best) (best, hit.collider) = (near, c);
			}
			return hit;
		}

		// Moves each dynamic body, pushes it out of solid colliders along the shallower axis, then sends
		// the enter messages of the contacts that began.
		internal static void Step() {
			var cols = UnityEngine.Object.FindObjectsOfType<BoxCollider2D>();
			// Kinematic bodies are skipped, so their velocity never moves them, unlike Unity,
			// where a kinematic body moves by its velocity.
			foreach (var rb in UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Where(r => !r.isKinematic)) {
				rb.Step();
				var own = rb.GetComponent<BoxCollider2D>();
				if (own == null || own.isTrigger) continue;
				foreach (var c in cols.Where(c => !c.isTrigger && c.gameObject != rb.gameObject)) {
					var o = own.Overlap(c);
					if (o.x <= 0 || o.y <= 0) continue;
					bool alongX = o.x < o.y;
					float push = (alongX ? own.transform.position.x < c.transform.position.x : own.transform.position.y < c.transform.position.y) ? -1 : 1;
					rb.transform.position += alongX ? new Vector3(push * o.x, 0, 0) : new Vector3(0, push * o.y, 0);
					rb.velocity = alongX ? new Vector2(0, rb.velocity.y) : new Vector2(rb.velocity.x, 0);
				}
			}
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					BoxCollider2D a = cols[i], b = cols[j];
					var o = a.Overlap(b);
					if (a.gameObject == b.gameObject || o.x < -0.01f || o.y < -0.01f) continue;
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
						Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
					} else {
						Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
						Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			contacts = now;
		}
	}
}
