// Stand-in for the game engine's object model (UnityEngine): objects, game objects, components,
// transforms and behaviours, with the messages the engine sends to scripts by name. Written from
// what the scripts in src/ call; the Host class runs it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	public class Object
	{
		[NonSerialized] string _name;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object counts as null, as the engine's own objects do.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Host.Clone ((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.Refresh (clone);
			return clone;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			Host.destroys.Add (new KeyValuePair<Object, float> (obj, Host.gameTime + t));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component> ();
		[NonSerialized] internal bool prefab, keep;
		[NonSerialized] bool _active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Host.all.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy {
			get { return _active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			_active = value;
			Host.Refresh (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		internal Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.owner = this;
			components.Add (c);
			Host.Refresh (this);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault (c => c);
		}

		internal bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.all.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public bool CompareTag (string tag)
		{
			return owner.CompareTag (tag);
		}

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public Camera camera { get { return GetComponent<Camera> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		float angle;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Children follow their parent's position; rotation and scale stay each object's own.
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Quaternion rotation {
			get { return Quaternion.AngleAxis (angle, Vector3.forward); }
			set { angle = value.eulerZ; }
		}

		public Vector3 localEulerAngles {
			get { return new Vector3 (0, 0, angle); }
			set { angle = value.z; }
		}

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if (_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if (value != null)
					value.children.Add (this);
				position = world;
				Host.Refresh (gameObject);
			}
		}

		internal Transform root { get { return _parent == null ? this : _parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulers)
		{
			angle = (angle + eulers.z) % 360f;
		}

		public void Translate (Vector3 translation)
		{
			position = position + translation;
		}
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		[NonSerialized] internal bool live;

		public bool enabled {
			get { return _enabled; }
			set {
				_enabled = value;
				Host.Refresh (gameObject);
			}
		}

		// Brings OnEnable and OnDisable in line with whether the behaviour is enabled and active.
		internal void Sync ()
		{
			bool want = _enabled && gameObject.activeInHierarchy && !destroyed;
			if (want == live)
				return;
			live = want;
			if (this is MonoBehaviour)
				Host.Send ((MonoBehaviour)this, want ? "OnEnable" : "OnDisable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
	}
}
