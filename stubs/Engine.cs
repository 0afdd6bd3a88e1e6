// Stand-in for the Unity engine's player loop: scene objects, message dispatch by name, the frame loop
// (fixed step, Update, LateUpdate, OnGUI, coroutines, deferred Destroy), Instantiate, scene loading and
// the input the host delivers. Not Unity: the least that lets the game's scripts run as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn {

	/// <summary>
	/// Runs each frame with a fixed 0.02-second step, so Time.deltaTime is always Step times
	/// timeScale, and at timeScale 1 exactly one FixedUpdate falls in each frame; in Unity, frame
	/// time varies. PhysicsStep only moves non-kinematic bodies by their velocity with drag, with
	/// no gravity or collision detection, unlike Unity's Rigidbody. So contacts come only from the
	/// host's Collide and Trigger calls.
	/// </summary>
	public static class Engine {
		public const float Step = 0.02f;

		public static Action<string> Print = Console.WriteLine;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<string> Levels = new List<string>();
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int screenWidth = 1920, screenHeight = 1080;
		public static string loadedLevelName = "";
		public static int frameCount;

		/// <summary>
		/// Seeded with 7, here and again in Reset, so Random.Range repeats the same sequence on
		/// each run, unlike Unity, whose seed differs between runs.
		/// </summary>
		internal static System.Random random = new System.Random(7);
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static string pendingLevel;
		static Vector2? click;
		static double fixedTime;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
			public int wakeFrame;
			public bool endOfFrame;
		}

		public static void Reset() {
			objects.Clear(); routines.Clear(); doomed.Clear();
			PlayerPrefs.DeleteAll();
			Input.axes.Clear(); Input.keysDown.Clear(); Input.current = new Touch[0];
			click = null; pendingLevel = null; loadedLevelName = ""; frameCount = 0; fixedTime = 0;
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = Time.deltaTime = 0;
			Time.timeScale = 1;
			platform = RuntimePlatform.LinuxPlayer;
			random = new System.Random(7);
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		public static IEnumerable<GameObject> SceneObjects() {
			foreach (GameObject go in objects.ToArray())
				if (go.inScene) yield return go;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in SceneObjects())
				if (go.name == name) return go;
			return null;
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs() { return PlayerPrefs.values; }

		// A prefab is a template outside the scene: never updated nor found by tag.
		public static GameObject Prefab(GameObject go) {
			go.isPrefab = true;
			return go;
		}

		// --- messages

		static MethodInfo Method(Type type, string message) {
			string key = type.FullName + ":" + message;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == message) { m = c; break; }
			return methods[key] = m;
		}

		public static void Fail(string where, Exception e) {
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Print("[error] " + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		static void Send(Component c, string message, params object[] args) {
			MethodInfo m = Method(c.GetType(), message);
			if (m == null || m.GetParameters().Length != args.Length) return;
			object result;
			try { result = m.Invoke(c, args); }
			catch (Exception e) { Fail(c.GetType().Name + "." + message, e); return; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine((MonoBehaviour)c, routine);
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.go.activeInHierarchy; }

		static void SendAll(string message) {
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.started) Send(b, message);
		}

		static void Wake(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled && !b.destroyed) Send(b, "OnEnable");
		}

		// Awake (first time) and OnEnable for an object that has just become active in the scene.
		internal static void Activated(GameObject go) {
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) Activated(child.go);
		}

		internal static Component AddComponent(GameObject go, Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (!building && go.activeInHierarchy) Wake(c);
			return c;
		}

		// --- Instantiate and Destroy

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component asComponent = original as Component;
			GameObject source = asComponent != null ? asComponent.go : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> pairs = new List<Component>();
			bool wasBuilding = building;
			building = true;
			GameObject clone = Clone(source, null, map, pairs);
			clone.name = source.name + "(Clone)";
			foreach (Component c in pairs) CopyFields(c, (Component)map[c], map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			building = wasBuilding;
			Activated(clone);
			return asComponent != null ? map[asComponent] : clone;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs) {
			GameObject c = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
			c.tag = src.tag;
			c.active = src.active;
			map[src] = c;
			map[src.transform] = c.transform;
			if (parent != null) { c.transform.parentT = parent; parent.children.Add(c.transform); }
			c.transform.lp = src.transform.lp; c.transform.lr = src.transform.lr; c.transform.ls = src.transform.ls;
			pairs.Add(src.transform);
			foreach (Component comp in src.components) {
				if (comp is Transform || comp.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(comp.GetType(), true);
				n.go = c;
				c.components.Add(n);
				map[comp] = n;
				pairs.Add(comp);
			}
			foreach (Transform child in src.transform.children) Clone(child.go, c.transform, map, pairs);
			return c;
		}

		// Unity copies what it serializes: public fields and [SerializeField] private ones.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				if (t == typeof(Transform)) return;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		/// <summary>
		/// Only Object references into the clone are remapped and only arrays are copied; any other
		/// reference, such as a List, stays shared with the original, whereas Unity serializes and
		/// copies lists and serializable classes.
		/// </summary>
		static object Remap(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object mapped;
			if ((object)o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}

		internal static void Destroy(Object obj, float t) {
			if ((object)obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.go);
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken) Send(b, "OnDestroy");
				}
				foreach (Component c in go.components) c.destroyed = true;
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			} else if (comp != null && !(comp is Transform)) {
				MonoBehaviour b = comp as MonoBehaviour;
				comp.destroyed = true;
				if (b != null && b.awoken) Send(b, "OnDestroy");
				comp.go.components.Remove(comp);
			} else if (comp == null) {
				obj.destroyed = true;
			}
		}

		// --- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				Fail(r.owner.GetType().Name + " coroutine", e);
				return false;
			}
			object y = r.body.Current;
			r.endOfFrame = y is WaitForEndOfFrame;
			r.wakeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0f;
			// Any yield other than WaitForSeconds and WaitForEndOfFrame only waits one frame, and
			// that includes the Coroutine returned by a nested StartCoroutine; Unity waits for
			// that nested coroutine to finish.
			r.wakeFrame = r.endOfFrame ? frameCount : frameCount + 1;
			return true;
		}

		static void RunRoutines(bool endOfFrame) {
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.go.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.endOfFrame != endOfFrame || frameCount < r.wakeFrame || Time.time < r.wakeTime) continue;
				if (!Advance(r)) routines.Remove(r);
			}
		}

		// --- scenes

		internal static void RequestLevel(string name) {
			Print("[engine] LoadLevel " + name);
			pendingLevel = name;
		}

		// Builds the named scene at once (the host's start and `load`), after destroying every scene object.
		public static bool LoadScene(string name) {
			Action build;
			if (!Scenes.TryGetValue(name, out build)) {
				Print("[engine] scene " + name + " is not built");
				return false;
			}
			foreach (GameObject go in SceneObjects()) if (go.transform.parentT == null) DestroyNow(go);
			objects.Clear(); routines.Clear(); doomed.Clear();
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { build(); } finally { building = false; }
			loadedLevelName = name;
			Print("[engine] scene " + name + " loaded");
			foreach (GameObject go in SceneObjects())
				if (go.transform.parentT == null) Activated(go);
			return true;
		}

		// --- the frame loop

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		// Unity starts a script that has become active before its first Update, so before any tap can reach it.
		public static void StartScripts() {
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
		}

		public static void Frame() {
			frameCount++;
			Time.realtimeSinceStartup += Step;
			float dt = Step * Time.timeScale;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			StartScripts();
			fixedTime += dt;
			while (fixedTime >= Step - 1e-6) {
				fixedTime -= Step;
				Time.deltaTime = Step;
				SendAll("FixedUpdate");
				PhysicsStep();
			}
			Time.deltaTime = dt;
			SendAll("Update");
			RunRoutines(false);
			SendAll("LateUpdate");
			SendAll("OnGUI");
			RunRoutines(true);
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			Input.current = new Touch[0];
			Input.keysDown.Clear();
			click = null;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static void PhysicsStep() {
			foreach (GameObject go in SceneObjects()) {
				Rigidbody body = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (body == null || body.isKinematic) continue;
				body.velocity = body.velocity * Mathf.Clamp01(1f - body.drag * Step);
				go.transform.position = go.transform.position + body.velocity * Step;
			}
		}

		// --- what the host delivers

		public static void Touch(TouchPhase phase, float x, float y) {
			Input.current = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2(x, y) } };
		}

		public static void Key(KeyCode key) { Input.keysDown.Add(key); }

		public static void Axis(string axisName, float value) { Input.axes[axisName] = value; }

		public static void Click(float x, float y) { click = new Vector2(x, y); }

		internal static bool TakeClick(Rect rect) {
			if (click == null || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		/// <summary>
		/// Sends OnCollisionEnter to both objects whether or not they have colliders or a
		/// Rigidbody, with the other object's position as the only contact point. Unity raises it
		/// from physics contacts.
		/// </summary>
		public static void Collide(GameObject a, GameObject b) {
			Collision toA = new Collision { gameObject = b, contacts = new[] { new ContactPoint { point = b.transform.position } } };
			Collision toB = new Collision { gameObject = a, contacts = new[] { new ContactPoint { point = a.transform.position } } };
			foreach (Component c in a.components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Send(c, "OnCollisionEnter", toA);
			foreach (Component c in b.components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Send(c, "OnCollisionEnter", toB);
		}

		public static void Trigger(GameObject a, GameObject b) {
			Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
			Collider cb = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
			foreach (Component c in a.components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Send(c, "OnTriggerEnter", cb);
			foreach (Component c in b.components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Send(c, "OnTriggerEnter", ca);
		}
	}
}
