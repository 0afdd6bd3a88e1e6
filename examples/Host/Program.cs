// The start: Unity loads scenes and calls the scripts; this console program does that part and no more.
// It builds the first scene (SelectLanguage, or the one named on the command line), then reads one
// command a line from standard input and prints what the device would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host {

	public static class Program {

		public static void Main(string[] args) {
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			Scenes.Register();
			Load(args.Length > 0 ? args[0] : "SelectLanguage");
			string line;
			while ((line = Console.ReadLine()) != null) {
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				Engine.Print("> " + line.Trim());
				Run(line);
			}
		}

		// A scene is shown once it has run its first frame (Start included).
		static void Load(string scene) {
			if (Engine.LoadScene(scene)) Engine.Frame();
		}

		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static GameObject Named(string name) {
			GameObject go = Engine.Find(name);
			if (go == null) Engine.Print("[host] no object " + name + " in scene " + Engine.loadedLevelName);
			return go;
		}

		// Unity delivers no tap, typing or collision to an object that is not active in the hierarchy.
		static GameObject Reachable(string name) {
			GameObject go = Named(name);
			if (go == null || go.activeInHierarchy) return go;
			Engine.Print("[host] " + name + " is not active");
			return null;
		}

		public static void Run(string line) {
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			try {
				if (w[0] == "press" || w[0] == "type" || w[0] == "collide" || w[0] == "trigger") Engine.StartScripts();
				switch (w[0]) {
				case "frames": Engine.Frames(int.Parse(w[1])); break;
				case "press": Press(w); break;
				case "type": {
					GameObject go = Reachable(w[1]);
					if (go != null) go.GetComponent<Text>().text = line.Trim().Substring(w[0].Length).TrimStart().Substring(w[1].Length).TrimStart();
					break;
				}
				case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Engine.Frame(); break;
				case "axis": Engine.Axis(w[1], Number(w[2])); break;
				case "touch":
					Engine.Touch(w[1] == "began" ? TouchPhase.Began : w[1] == "ended" ? TouchPhase.Ended : (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true), Number(w[2]), Number(w[3]));
					Engine.Frame();
					break;
				case "click": Engine.Click(Number(w[1]), Number(w[2])); Engine.Frame(); break;
				case "collide":
				case "trigger": {
					GameObject a = Reachable(w[1]), b = Reachable(w[2]);
					if (a == null || b == null) break;
					if (w[0] == "collide") Engine.Collide(a, b); else Engine.Trigger(a, b);
					break;
				}
				case "platform": Engine.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1]); break;
				case "set": Set(w[1], string.Join(" ", w, 2, w.Length - 2)); break;
				case "prefs":
					foreach (KeyValuePair<string, object> p in Engine.Prefs()) Engine.Print("  " + p.Key + " = " + Show.Value(p.Value));
					break;
				case "show": { GameObject go = Named(w[1]); if (go != null) Show.Print(go); break; }
				case "load": Load(w[1]); break;
				default: Engine.Print("[host] unknown command " + w[0]); break;
				}
			} catch (Exception e) {
				Engine.Fail("[host] " + w[0], e);
			}
		}

		static void Set(string key, string value) {
			int i;
			float f;
			if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) PlayerPrefs.SetInt(key, i);
			else if (value.Contains(".") && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetString(key, value);
		}

		// A UI button: the public method of that object's script, arguments converted to its parameter types.
		static void Press(string[] w) {
			GameObject go = Reachable(w[1]);
			if (go == null) return;
			GameObject[] buttons;
			if (!Scenes.Buttons.TryGetValue(w[1] + " " + w[2], out buttons)) {
				Engine.Print("[host] " + w[1] + " " + w[2] + ": no button of the scene calls it");
				return;
			}
			if (buttons.Length > 0 && !Array.Exists(buttons, Shown)) {
				Engine.Print("[host] " + w[1] + " " + w[2] + ": its button" + (buttons.Length > 1 ? "s " : " ") + string.Join(" / ", Array.ConvertAll(buttons, b => b.name)) + " can't be tapped now");
				return;
			}
			int count = w.Length - 3;
			foreach (MonoBehaviour b in Scripts(go)) {
				foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)) {
					if (m.Name != w[2] || m.GetParameters().Length != count) continue;
					ParameterInfo[] ps = m.GetParameters();
					object[] args = new object[count];
					for (int i = 0; i < count; i++)
						args[i] = ps[i].ParameterType == typeof(bool) ? bool.Parse(w[3 + i]) : Convert.ChangeType(w[3 + i], ps[i].ParameterType, CultureInfo.InvariantCulture);
					object result;
					try { result = m.Invoke(b, args); }
					catch (Exception e) { Engine.Fail(b.GetType().Name + "." + m.Name, e); return; }
					if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
					return;
				}
			}
			Engine.Print("[host] " + w[1] + " has no public method " + w[2] + " taking " + count + " argument(s)");
		}

		// A button is shown when it is active, not scaled to nothing and, if it is a Button, interactable.
		static bool Shown(GameObject button) {
			return button != null && button.activeInHierarchy && !button.transform.localScale.Equals(Vector3.zero)
				&& (button.GetComponent<Button>() == null || button.GetComponent<Button>().interactable);
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) {
			foreach (Component c in Show.Components(go))
				if (c is MonoBehaviour) yield return (MonoBehaviour)c;
		}
	}
}
