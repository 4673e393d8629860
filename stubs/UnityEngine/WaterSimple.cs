// Stand-in for WaterSimple, the simple water script of Unity's standard assets: the water surface it animates is
// not rendered here, so it holds the wave speed and scale it would use.
namespace UnityEngine
{
	public class WaterSimple : MonoBehaviour
	{
		public float waveScale = 0.07f;
		public Vector3 waveSpeed = new Vector3(0.04f, 0.04f, 0.04f);
	}
}
