// The scenes the game's files name, built from blank placeholders: each holds the first commit's scripts
// wired as their fields and lookups require (tags, Inspector fields, prefabs).
using System;
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host {

	public static partial class Scenes {

		// Build order, as Application.loadedLevel counts it.
		static readonly string[] order = { "SelectLanguage", "Loading", "HomeScreen", "PlayGame", "CarUpgrade", "SelectGameType", "PlayGame_Online" };

		public static void Register() {
			Engine.Levels.Clear();
			Engine.Levels.AddRange(order);
			Engine.Scenes["SelectLanguage"] = SelectLanguage;
			Engine.Scenes["Loading"] = Loading;
			Engine.Scenes["HomeScreen"] = PlayGame;
			Engine.Scenes["PlayGame"] = PlayGame;
			Engine.Scenes["CarUpgrade"] = CarUpgrade;
			Engine.Scenes["SelectGameType"] = SelectGameType;
			Engine.Scenes["PlayGame_Online"] = PlayGameOnline;
		}

		// --- helpers

		// "OBJECT METHOD" -> the buttons the scene ties to that script method; press reaches only these,
		// and refuses one while none of its buttons is shown. A tie with no button is an entry that no
		// script of the game calls (README lists them).
		public static readonly Dictionary<string, GameObject[]> Buttons = new Dictionary<string, GameObject[]>();

		static void Tie(Component script, string method, params GameObject[] buttons) { Tie(script.name, method, buttons); }

		static void Tie(string name, string method, params GameObject[] buttons) { Buttons[name + " " + method] = buttons; }

		public static GameObject Obj(string name, GameObject parent = null, string tag = null) {
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent.transform);
			if (tag != null) go.tag = tag;
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

		public static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component {
			return Obj(name, parent, tag).AddComponent<T>();
		}

		public static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

		public static GameObject Inactive(GameObject go) {
			go.SetActive(false);
			return go;
		}

		// Gives every still-empty public field of an engine type a blank object named after its owner.
		public static T Fill<T>(T script) where T : Component {
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				Object current = f.GetValue(script) as Object;
				if (current != null || f.FieldType.Assembly != typeof(Object).Assembly) continue;
				string name = script.name + "." + f.Name;
				if (f.FieldType == typeof(GameObject)) f.SetValue(script, new GameObject(name));
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(script, new GameObject(name).AddComponent(f.FieldType));
				else if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D(1, 1, TextureFormat.RGB24, false) { name = name });
				else if (typeof(Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) {
					Object asset = (Object)Activator.CreateInstance(f.FieldType);
					asset.name = name;
					f.SetValue(script, asset);
				}
			}
			return script;
		}

		public static T[] Assets<T>(string name, int count) where T : Object, new() {
			T[] assets = new T[count];
			for (int i = 0; i < count; i++) assets[i] = new T { name = name + (i + 1) };
			return assets;
		}

		// --- SelectLanguage (first scene) and Loading

		static void SelectLanguage() {
			SelectLanguage_Script screen = Add<SelectLanguage_Script>("LanguageScreen");
			screen.title = Add<Text>("Title", screen.gameObject);
			Fill(screen);
			Tie(screen, "languageSelected", screen.gameObject);
		}

		static void Loading() {
			Add<RotateLoadingIcon>("LoadingIcon");
			Add<LoadingScreen_Script>("Loader");
		}
	}
}
