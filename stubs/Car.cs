// Stand-ins for the car asset and the image effect (not rebuilt): behaviours that hold the fields
// that the scripts set; no physics or rendering.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	public float gyroTiltMultiplier;
}

public class RCCCarCamera : MonoBehaviour { }

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : MonoBehaviour { }
}
