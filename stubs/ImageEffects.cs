// Stand-in for the Standard Assets image effect UnityStandardAssets.ImageEffects.BloomOptimized.
namespace UnityStandardAssets.ImageEffects {

	public class BloomOptimized : UnityEngine.MonoBehaviour { }
}
