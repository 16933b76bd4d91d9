// Stand-in for Unity's Standard Assets and image effects: the BloomOptimized and ScreenWater image
// effects (plain values, nothing renders) and the empty namespaces that src/'s using lines name.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class BloomOptimized : MonoBehaviour {
	}
}

namespace UnityStandardAssets.Vehicles.Car { }

namespace UnityStandardAssets.Cameras { }

public class ScreenWater : MonoBehaviour {
	public float Intens;
}
