// Renderer stand-in for Standard Assets' BlurOptimized image effect: nothing is drawn; it is a
// behaviour that can be enabled and disabled.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
	}
}
