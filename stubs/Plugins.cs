// Stand-ins for the mobile native plug-ins (Android toast, share intent and screenshot share; iOS share
// sheet, camera roll and message box). They are device services: each prints what the device would
// show and answers success where a device would.
using System;
using UnityEngine;
using StandIn;

/// <summary>
/// Raised at once and always with success, with nothing saved; on a device the plug-in reports the
/// save later from the native side and can report failure.
/// </summary>
public class AndroidSocialNativeExample : MonoBehaviour {
	public void ShareScreehshot() { Engine.Print("[device] Android share sheet: screenshot of " + Screen.width + "x" + Screen.height); }
}

public static class AndroidToast {
	public static void ShowToastNotification(string text, int duration) { Engine.Print("[device] toast: " + text); }
}

public static class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, string subject) {
		Engine.Print("[device] Android share intent: " + caption + " | " + message.Replace("\n", " ") + " | " + subject);
	}
}

public class ISN_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T current;

	public static T instance {
		get {
			if (current == null) current = new GameObject(typeof(T).Name).AddComponent<T>();
			return current;
		}
	}
}

public class IOSSocialManager : ISN_Singleton<IOSSocialManager> {
	public void ShareMedia(string text) { Engine.Print("[device] iOS share sheet: " + text.Replace("\n", " ")); }

	public void ShareMedia(string text, Texture2D texture) {
		Engine.Print("[device] iOS share sheet: " + text + " with image " + texture.width + "x" + texture.height);
	}
}

public class ISN_Result {
	public ISN_Result(bool succeeded) { IsSucceeded = succeeded; }

	public bool IsSucceeded { get; private set; }
}

public class IOSImagePickResult : ISN_Result {
	public IOSImagePickResult(Texture2D image) : base(image != null) { this.image = image; }

	public Texture2D image { get; private set; }
}

public class ISN_CheckUrlResult : ISN_Result {
	public ISN_CheckUrlResult(string url, bool succeeded) : base(succeeded) { this.url = url; }

	public string url { get; private set; }
}

public class IOSCamera : ISN_Singleton<IOSCamera> {
	public event Action<ISN_Result> OnImageSaved = delegate { };
	public event Action<IOSImagePickResult> OnImagePicked = delegate { };

	public void SaveScreenshotToCameraRoll() {
		Engine.Print("[device] iOS camera roll: screenshot saved");
		OnImageSaved(new ISN_Result(true));
	}
}

public class IOSMessage {
	public static IOSMessage Create(string title, string message) {
		Engine.Print("[device] iOS message: " + title + ": " + message);
		return new IOSMessage();
	}
}
