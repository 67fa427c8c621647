using UnityEngine;

/// <summary>
/// Drives a vehicle at the speed of the traffic set it was spawned under: along +z, along -z
/// when isChangeLane, along +x when isCross.
/// </summary>
public class VehicleSystem : MonoBehaviour
{

	public bool isChangeLane;
	public bool isCross;
	TrafficSetMovement trafficSet;

	// The set is the parent only after Instantiate, so it is looked up here, not in Awake.
	void Start ()
	{
		trafficSet = GetComponentInParent<TrafficSetMovement> ();
	}

	void Update ()
	{
		if (GlobalVariables.isPaused || GlobalVariables.isHit || !GlobalVariables.isStarted)
			return;

		Vector3 direction = isCross ? new Vector3 (1, 0, 0) : isChangeLane ? -Vector3.forward : Vector3.forward;
		transform.position += direction * (trafficSet.initialSpeed * Time.deltaTime);
	}
}
