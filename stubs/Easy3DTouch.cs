// Stand-in for the Easy3DTouch plug-in (not the plug-in itself): the device's support for
// pressure and touch radius is what the host says (none by default), and a touch's force and
// radius are those of the touch the host made.
using UnityEngine;

public static class Easy3DTouch {

	public static bool pressureReported;
	public static bool radiusReported;

	public static bool Touch3DSupported(bool log){
		return pressureReported;
	}

	public static bool TouchRadiusSupported(bool log){
		return radiusReported;
	}

	public static float TouchForce(this Touch touch){
		return touch.pressure;
	}

	public static float MaxTouchForce(this Touch touch){
		return touch.maximumPossiblePressure;
	}

	public static float TouchRadius(this Touch touch){
		return touch.radius;
	}
}
