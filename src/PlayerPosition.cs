/*
 * Estimates the player's race place among the cars tagged CompetitatorCars and shows it as place
 * over total in a UI Text. FixedUpdate runs Navigation, which walks the scene's waypoint container
 * and counts each waypoint the player passes. Update compares that count with each AI car's
 * totalWaypointPassed. The place starts at 1 and moves by one per AI car, with a flag for each car
 * index so a car is counted only once while it leads. Start must run before the other methods, and
 * the scene needs at least one car with that tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
public class PlayerPosition : MonoBehaviour {
	private GameObject[] AICars;
	public Text PositionText; 
	private int AddValue;
	private PlayerControllerTornament GamePlay;
	private RCC_CarControllerV3 carController;								
	private RCC_AIWaypointsContainer waypointsContainer;
	/// <summary>
	/// Shown place, where 1 means first; Update changes it one step at a time.
	/// </summary>
	public int posi = 1;
	public int currentWaypoint;
	private int i = 1;
	private Vector3 tempWaypoint;
	private int lap;
	public int nextWaypointPassRadius = 50;
	public int totalWaypointPassed;
	private NavMeshAgent navigator;
	private GameObject navigatorObject;
	private int time;
	private float resultMagnitude;
	/// <summary>
	/// One flag for each AI array index (incrementAdded for index 0, then 1, 2 and 3) records
	/// whether that car is currently counted as ahead of the player.
	/// </summary>
	private bool incrementAdded;
	private bool incrementAdded1;
	private bool incrementAdded2;
	private bool incrementAdded3;
	private bool incrementAdded4;
	private bool incrementAdded5;
	private bool wrongShown; 
	void Start () {
		carController = GetComponent<RCC_CarControllerV3> ();
		waypointsContainer = FindObjectOfType (typeof(RCC_AIWaypointsContainer)) as RCC_AIWaypointsContainer;
		// A child object with a NavMeshAgent is built here. Update keeps it at the front of the
		// car, and Navigation gives it the current waypoint as its destination.
		navigatorObject = new GameObject ("Navigator");
		navigatorObject.transform.parent = transform;
		navigatorObject.transform.localPosition = Vector3.zero;
		navigatorObject.AddComponent <NavMeshAgent> ();
		navigatorObject.GetComponent <NavMeshAgent> ().radius = 1f;
		navigatorObject.GetComponent <NavMeshAgent> ().speed = 1f;
		navigatorObject.GetComponent <NavMeshAgent> ().height = 1f;
		navigatorObject.GetComponent <NavMeshAgent> ().avoidancePriority = 99;
		navigator = navigatorObject.GetComponent <NavMeshAgent> ();
		GamePlay = (PlayerControllerTornament)FindObjectOfType (typeof(PlayerControllerTornament));
		AICars = GameObject.FindGameObjectsWithTag("CompetitatorCars");
		// The Inspector's pass radius is replaced by the first tagged car's value, so the player
		// passes waypoints at the same distance as that car. If no object has the tag, this line
		// throws.
		nextWaypointPassRadius = GameObject.FindGameObjectWithTag("CompetitatorCars").GetComponent<RCC_AICarController>().nextWaypointPassRadius;
	}
	void Update(){
		// Keeps the agent at the front-left wheel's local height and depth, centred across the
		// car.
		navigator.transform.localPosition = new Vector3 (0f, carController.FrontLeftWheelCollider.transform.localPosition.y, carController.FrontLeftWheelCollider.transform.localPosition.z);
			// Only arrays of one to four AI cars are compared. For any other count posi stays
			// unchanged, though the text still shows the full total.
			if (AICars.Length == 1){
			// Example: if the player has passed 10 waypoints and car 0 has passed 12, posi goes
			// from 1 to 2 and the flag is set. When the player reaches 13, the flag clears and
			// posi returns to 1. Equal counts change nothing, so a tie keeps the earlier order.
			if (totalWaypointPassed < AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == false){
				posi = posi + 1;
				incrementAdded = true;
			}
				else if (totalWaypointPassed > AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == true){
					incrementAdded = false;
					posi = posi - 1;
					Debug.Log (posi);
				}
		}
			if (AICars.Length == 2){
			if (totalWaypointPassed < AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == false){
				posi = posi + 1;
				incrementAdded = true;
			}
				else if (totalWaypointPassed > AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == true){
					incrementAdded = false;
					posi = posi - 1;
					Debug.Log (posi);
				}
			if (totalWaypointPassed < AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == false){
				posi = posi + 1;
				incrementAdded1 = true;
			}
				else if (totalWaypointPassed > AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == true){
					incrementAdded1 = false;
					posi = posi - 1;
				}
		}
			if (AICars.Length == 3){
			if (totalWaypointPassed < AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == false){
				posi = posi + 1;
				incrementAdded = true;
			}
				else if (totalWaypointPassed > AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == true){
					incrementAdded = false;
					posi = posi - 1;
					Debug.Log (posi);
				}
			if (totalWaypointPassed < AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == false){
				posi = posi + 1;
				incrementAdded1 = true;
			}
				else if (totalWaypointPassed > AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == true){
					incrementAdded1 = false;
					posi = posi - 1;
				}
			if (totalWaypointPassed < AICars[2].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded2 == false){
				posi = posi + 1;
				incrementAdded2 = true;
			}
				else if (totalWaypointPassed > AICars[2].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded2 == true){
					incrementAdded2 = false;
					posi = posi - 1;
				}
		}
			if (AICars.Length == 4){
			if (totalWaypointPassed < AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == false){
				posi = posi + 1;
				incrementAdded = true;
			}
				else if (totalWaypointPassed > AICars[0].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded == true){
					incrementAdded = false;
					posi = posi - 1;
					Debug.Log (posi);
				}
			if (totalWaypointPassed < AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == false){
				posi = posi + 1;
				incrementAdded1 = true;
			}
				else if (totalWaypointPassed > AICars[1].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded1 == true){
					incrementAdded1 = false;
					posi = posi - 1;
				}
			if (totalWaypointPassed < AICars[2].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded2 == false){
				posi = posi + 1;
				incrementAdded2 = true;
			}
				else if (totalWaypointPassed > AICars[2].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded2 == true){
					incrementAdded2 = false;
					posi = posi - 1;
				}
			if (totalWaypointPassed < AICars[3].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded3 == false){
				posi = posi + 1;
				incrementAdded3 = true;
			}
				else if (totalWaypointPassed > AICars[3].GetComponent<RCC_AICarController>().totalWaypointPassed && incrementAdded3 == true){
					incrementAdded3 = false;
					posi = posi - 1;
				}
		}
		// With two AI cars and the player in second place, this shows 2/3.
		PositionText.text = posi.ToString () + "/" + (AICars.Length + 1).ToString ();
	}
	void FixedUpdate () { 
		// While the car can't be controlled no waypoints are counted, so the shown place stays
		// where it is.
		if (!carController.canControl)
			return; 
		Navigation ();
	}
	void Navigation () { 
		if (!waypointsContainer) {
			Debug.LogError ("Waypoints Container Couldn't Found!");
			return;
		}
		if (waypointsContainer && waypointsContainer.waypoints.Count < 1) {
			Debug.LogError ("Waypoints Container Doesn't Have Any Waypoints!");
			return;
		}
		// The waypoint is moved to the car's own height before it goes into local space, so the
		// magnitude below is a flat distance.
		Vector3 position = transform.InverseTransformPoint (new Vector3 (waypointsContainer.waypoints [currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints [currentWaypoint].position.z));
		float steerControl = Mathf.Clamp (transform.InverseTransformDirection (navigator.desiredVelocity).x * 1.5f, -1f, 1f);
		// The destination is set again on every physics step.
		navigator.SetDestination (waypointsContainer.waypoints [currentWaypoint].position);
		// If current waypoint reached, set the next waypoint.
		if (position.magnitude < nextWaypointPassRadius) {
			currentWaypoint++;
			// Past the last waypoint the count goes on from the first, as on a new lap.
			if (currentWaypoint == waypointsContainer.waypoints.Count)
				currentWaypoint = 0;
			// This count never wraps at the end of a lap, so it is the figure Update compares with
			// each AI car's count.
			totalWaypointPassed++;
				wrongShown = false;
		}
	}
}
