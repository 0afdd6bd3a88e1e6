// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and RectTransform. A plain replacement, not Unity; StandIn.Engine drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {

	/// <summary>
	/// ToString gives only the name here, where Unity adds the type in parentheses.
	/// </summary>
	public class Object {
		internal bool destroyed;
		internal string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true;
		internal bool isPrefab;
		internal readonly List<Component> components = new List<Component>();
		readonly Transform t;

		public GameObject() : this("GameObject") { }

		public GameObject(string name, params Type[] components) {
			objectName = name;
			t = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			t.go = this;
			this.components.Add(t);
			Engine.Register(this);
			foreach (Type type in components)
				if (type != typeof(RectTransform)) AddComponent(type);
		}

		public Transform transform { get { return t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		internal bool inScene {
			get {
				Transform r = t;
				while (r.parentT != null) r = r.parentT;
				return !destroyed && !r.go.isPrefab;
			}
		}

		public bool activeInHierarchy {
			get { return inScene && active && (t.parentT == null || t.parentT.go.activeInHierarchy); }
		}

		/// <summary>
		/// Turning an object off sends no OnDisable in this stub, unlike Unity; only turning it on
		/// calls Engine.Activated for Awake and OnEnable.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Activated(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type) {
			foreach (Component c in components)
				for (Type k = c.GetType(); k != null && !c.destroyed; k = k.BaseType)
					if (k.Name == type) return c;
			return null;
		}

		public Component[] GetComponents(Type type) {
			return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		}

		/// <summary>
		/// Searches the object and its children whatever their active state, unlike Unity's
		/// default, which skips inactive objects.
		/// </summary>
		public Component GetComponentInChildren(Type type) {
			Component c = GetComponent(type);
			for (int i = 0; c == null && i < t.children.Count; i++)
				c = t.children[i].go.GetComponentInChildren(type);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }

		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws; any string counts as a
		/// tag in this stub.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: changing it calls no OnEnable or OnDisable, unlike Unity. The engine
		/// only reads it in Live and Wake.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lp = Vector3.zero;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position {
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

		public Transform parent { get { return parentT; } set { SetParent(value); } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p) {
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			position = wp;
			rotation = wr;
			ls = p == null ? ws : Vector3.Divide(ws, p.lossyScale);
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p) {
			return Vector3.Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { lr = lr * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	public class RectTransform : Transform {
		public Vector2 offsetMax, offsetMin;
	}
}
