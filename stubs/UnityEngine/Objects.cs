// Stand-in for the Unity engine: objects, components, game objects, transforms and scripts with
// their coroutines. The player loop that calls the scripts is in Host.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }
		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// <summary>
		/// This stub returns the new game object even when it is given a component, and it copies
		/// only the root object's own components, not its children; Unity returns the cloned
		/// component of the same type and clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(src.name + "(Clone)") { tag = src.tag, layer = src.layer };
			foreach (Component c in src.components.Where(c => !(c is Transform)))
				copy.Attach(c.CloneFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removed at the end of the frame.</summary>
		public static void Destroy(Object obj) { Host.destroyQueue.Add(obj); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		/// <summary>
		/// Only the getter is overridden here, so setting a component's name stores it on the
		/// component and leaves the game object's name unchanged; in Unity, setting it renames the
		/// game object.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		internal virtual Component CloneFor(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		/// <summary>
		/// This stub returns nothing and does not check that the object is active; Unity returns a
		/// Coroutine and refuses to start one on an inactive object.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { e = routine };
			if (r.Advance()) routines.Add(r);
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneFor(owner);
			m.awoken = m.started = false;
			m.routines = new List<Routine>();
			return m;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: null waits a frame, WaitForSeconds waits scaled time.</summary>
	internal class Routine
	{
		internal IEnumerator e;
		int frame;
		double until;

		internal bool Advance()
		{
			if (!e.MoveNext()) return false;
			frame = Host.frame;
			WaitForSeconds w = e.Current as WaitForSeconds;
			until = w == null ? 0 : Host.now + w.seconds;
			return true;
		}

		internal bool Ready { get { return frame < Host.frame && Host.now >= until - 1e-5; } }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Deactivating stops the coroutines of the object and of its children.</summary>
		public void SetActive(bool value)
		{
			active = value;
			if (!value)
				foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>(true)) m.routines.Clear();
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return new T[0];
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public static GameObject Find(string name) { return Host.Live.FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live.Where(g => g.tag == tag).ToArray(); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>Reaches every script on the object, enabled or not.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			// The options argument is not passed on here, unlike Unity, where RequireReceiver
			// makes a missing method an error.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Host.Call(m, methodName, value);
		}
	}

	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Keeps the world pose, as Unity does.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformPoint(float x, float y, float z) { return position + rotation * new Vector3(x, y, z); }

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				System.Numerics.Matrix4x4 m = System.Numerics.Matrix4x4.CreateFromQuaternion(rotation.Num) * System.Numerics.Matrix4x4.CreateTranslation(Quaternion.ToN(position));
				System.Numerics.Matrix4x4 inv;
				System.Numerics.Matrix4x4.Invert(m, out inv);
				return new Matrix4x4 { m = inv };
			}
		}
	}
}
