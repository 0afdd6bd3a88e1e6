// Stand-in for UnityEngine.UI (Text, Image, Button) and UnityEngine.SceneManagement (one empty type,
// so that the `using` resolves). Plain holders of what the scripts set.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1f;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager { }
}
