// Stand-in for the Unity engine (UnityEngine): Time, Input, PlayerPrefs, Application, Screen, GUI,
// quality and render settings and legacy Network. Values are set by StandIn.Engine and the host.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Read-only here and always Engine.Step, whereas scripts can also set Unity's
		/// Time.fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.Step; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch {
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input {
		internal static Touch[] current = new Touch[0];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		public static float GetAxis(string axisName) {
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class PlayerPrefs {
		// kept in memory for the run
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get { return Engine.Levels.IndexOf(Engine.loadedLevelName); } }

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }

		public static void LoadLevel(int index) {
			Engine.RequestLevel(index >= 0 && index < Engine.Levels.Count ? Engine.Levels[index] : "#" + index);
		}

		/// <summary>
		/// Quit and OpenURL only print here, whereas Unity's Quit ends the player and OpenURL hands
		/// the address to the system.
		/// </summary>
		public static void Quit() { Engine.Print("[device] quit"); }

		public static void OpenURL(string url) { Engine.Print("[device] open URL " + url); }
	}

	public static class Screen {
		public static int width { get { return Engine.screenWidth; } }
		public static int height { get { return Engine.screenHeight; } }
	}

	public class GUIStyle { }

	/// <summary>
	/// Button here draws nothing and ignores its image, and answers only through Engine.TakeClick,
	/// whereas Unity's GUI.Button also renders the button inside OnGUI.
	/// </summary>
	public static class GUI {
		public static Color backgroundColor { get; set; }

		// true in the frame whose click falls inside position (GUI coordinates: origin top left)
		public static bool Button(Rect position, Texture image) { return Engine.TakeClick(position); }
	}

	public enum AnisotropicFiltering { Disable, Enable }

	public static class QualitySettings {
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
	}

	public static class RenderSettings {
		public static Color ambientLight { get; set; }
	}

	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	public static class Network {
		public static NetworkPeerType peerType { get; internal set; }

		public static void Disconnect() {
			peerType = NetworkPeerType.Disconnected;
			Engine.Print("[network] disconnected");
		}
	}
}
