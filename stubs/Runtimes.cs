// Stand-ins for Unity's script runtimes (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Extensions)
// and for the Standard Assets image effect UnityStandardAssets.ImageEffects.BloomOptimized.
namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }
	}
}

namespace UnityScript.Lang {

	public static class Extensions {
		public static int get_length(string s) { return s.Length; }
	}
}

namespace UnityStandardAssets.ImageEffects {

	public class BloomOptimized : UnityEngine.MonoBehaviour { }
}
