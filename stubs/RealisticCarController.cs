// Stand-in for the Realistic Car Controller asset (car physics and AI driving), which no registry
// serves. It drives nothing: it holds the fields that the game's scripts read and write.
using System.Collections.Generic;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl;
	public Transform FrontLeftWheelCollider;
}

public class RCC_AICarController : MonoBehaviour
{
	public int totalWaypointPassed;
	public int nextWaypointPassRadius;
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
	public List<Transform> waypoints = new List<Transform>();
}

public class RCC_Settings
{
	public static RCC_Settings Instance = new RCC_Settings();

	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
