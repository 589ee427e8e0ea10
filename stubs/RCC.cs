// Stand-in for the car-controller asset: its steering settings, its camera's wheel view and the
// mobile buttons' type.
using UnityEngine;

public class RCC_Settings {
	public static RCC_Settings Instance = new RCC_Settings();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering = true;
}

public class RCC_Camera : MonoBehaviour {
	public string mode = "Follow";

	public void WHEEL () {
		mode = "Wheel";
	}
}

public class RCC_MobileButtons : MonoBehaviour {
}
