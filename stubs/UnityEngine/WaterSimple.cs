// Stand-in for WaterSimple, the simple water script of Unity's standard assets: it animates the water surface,
// and nothing is rendered here.
namespace UnityEngine
{
	public class WaterSimple : MonoBehaviour { }
}
