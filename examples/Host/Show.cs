// `show OBJECT`: the object's active flag, position and each component's public state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using StandIn;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host {

	public static class Show {

		/// <summary>
		/// GetComponents with typeof(Component) returns every component, Transform included. Print
		/// skips the Transform, and Program.Scripts keeps only the MonoBehaviours.
		/// </summary>
		public static Component[] Components(GameObject go) { return go.GetComponents(typeof(Component)); }

		public static void Print(GameObject go) {
			Transform t = go.transform;
			// "(self off)" appears only when the object's own flag is false. active=false without
			// it means an ancestor is inactive.
			Engine.Print(go.name + ": active=" + go.activeInHierarchy + (go.activeSelf ? "" : " (self off)") + " tag=" + go.tag
				+ " position=" + t.position + " rotation=" + t.rotation + " scale=" + t.localScale
				+ (t.parent == null ? "" : " parent=" + t.parent.name));
			if (t.childCount > 0) {
				List<string> names = new List<string>();
				for (int i = 0; i < t.childCount; i++) names.Add(t.GetChild(i).name);
				Engine.Print("  children: " + string.Join(", ", names));
			}
			foreach (Component c in Components(go)) {
				if (c is Transform) continue;
				Engine.Print("  " + c.GetType().Name + ": " + State(c));
			}
		}

		static string State(Component c) {
			StringBuilder sb = new StringBuilder();
			// A component whose type comes from outside the engine's assembly counts as a game
			// script.
			bool script = c.GetType().Assembly != typeof(Component).Assembly;
			// Walks from the component's type up to Component, printing each level's own public
			// fields. For scripts the walk stops at MonoBehaviour, so only fields the game
			// declares print. Engine components also list readable properties that take no index.
			for (Type k = c.GetType(); k != null && k != typeof(Component); k = k.BaseType) {
				if (script && k == typeof(MonoBehaviour)) break;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					sb.Append(f.Name).Append('=').Append(Value(f.GetValue(c))).Append(' ');
				if (script) continue;
				foreach (PropertyInfo p in k.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.CanRead)
						sb.Append(p.Name).Append('=').Append(Value(p.GetValue(c))).Append(' ');
			}
			// MonoBehaviour derives from Behaviour, so the cast holds for every script.
			if (script) sb.Append("enabled=").Append(((Behaviour)c).enabled);
			return sb.ToString().TrimEnd();
		}

		public static string Value(object v) {
			Object o = v as Object;
			// An engine object that has been destroyed compares equal to null through Unity's
			// overloaded ==, even though the reference itself is not null, so it also prints
			// "null".
			if (v == null || ((object)o != null && o == null)) return "null";
			if (v is GameObject) return ((GameObject)v).name;
			if (v is Component) return ((Component)v).name + "(" + v.GetType().Name + ")";
			if (o != null) return o.name;
			if (v is string) return "\"" + ((string)v).Replace("\n", "\\n") + "\"";
			// Floats print with at most three decimals, so 48.18f gives "48.18" and 1/3f gives
			// "0.333".
			if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
			if (v is double) return ((double)v).ToString("0.###", CultureInfo.InvariantCulture);
			Array a = v as Array;
			if (a != null) {
				// Multidimensional arrays and arrays of more than 12 items print only their
				// length, so the 40-item traffic pool shows "[40 items]". Other arrays format each
				// element through Value.
				if (a.Length > 12 || a.Rank > 1) return "[" + a.Length + " items]";
				List<string> items = new List<string>();
				foreach (object e in a) items.Add(Value(e));
				return "[" + string.Join(", ", items) + "]";
			}
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}
}
