/*
 * Places a random car prefab at each child point of this set and sets its VehicleSystem lane or
 * cross flag. Each frame while racing, initialSpeed rises toward maxSpeed. The set destroys itself
 * once it falls far behind the player on z. Non-cross sets do this at 3800 units and clear
 * isSpawned1; cross sets do it at 4000, clear isSpawned2 and also destroy their parent.
 */
using UnityEngine;
using System.Collections;

public class TrafficSetMovement : MonoBehaviour {

	public GameObject[] prefabs;
	public float initialSpeed;
	public float maxSpeed;
	public float speedIncreaseFactor;
	public GameObject playerRef;
	Transform[] allChildren;
	private int switchFactor;
	public bool isSwitchLane;
	public bool isCross;

	public float laneChangeSpeed;

	GameObject tempCar;
	int numberOfChild;
	int r;

	void Awake()
	{
		allChildren = GetComponentsInChildren<Transform>();
		playerRef = GameObject.FindGameObjectWithTag("PlayerBike");
	}

	// Use this for initialization
	void Start () {
		if (!isCross)
			GlobalVariables.isSpawned1 = true;

		InitialSpawn ();
	}

	void InitialSpawn()
	{

		// Starts at 1 to skip this object's own transform, which GetComponentsInChildren returns
		// first.
		for(var i = 1; i < allChildren.Length; i++) 
		{
			r = Random.Range (0, prefabs.Length);
			// The car is parented to its spawn point so it moves with the set.
			tempCar = Instantiate (prefabs [r], allChildren [i].position, prefabs [r].transform.rotation);
			tempCar.transform.parent = allChildren [i];

			if (!isCross) {
				// World x decides the flag: positive x keeps its lane, negative x sets
				// isChangeLane, and exactly 0 sets neither.
				if (tempCar.transform.position.x > 0) {
					Debug.Log ("Forward");
					tempCar.GetComponent<VehicleSystem> ().isChangeLane = false;
				} else if (tempCar.transform.position.x < 0) {
					Debug.Log ("Reverse");
					tempCar.GetComponent<VehicleSystem> ().isChangeLane = true;
				}
			} else if (isCross) {
				Debug.Log ("Cross");
				tempCar.GetComponent<VehicleSystem> ().isCross = true;
			}

		}
	}


	void Movement()
	{
			Vector3 currentPosition = transform.position;
		transform.position = currentPosition;
		// The speed can overshoot by one step: starting at 10 with a max of 11 and a factor of
		// 0.3, it stops at 11.2.
		if(initialSpeed < maxSpeed)
			initialSpeed += speedIncreaseFactor;


	}

	IEnumerator WaitedDestroy()
	{
		if (GlobalVariables.isSpawned1 && !isCross) {
			// For example, a set at z 1000 with the player at 4900 gives -3900, so it is
			// destroyed.
			if (transform.position.z - playerRef.transform.position.z < -3800f) {
				GlobalVariables.isSpawned1 = false;
				Destroy (this.gameObject);
				yield return new WaitForSeconds (0f);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		
		if(!GlobalVariables.isPaused && !GlobalVariables.isHit && GlobalVariables.isStarted)
			Movement ();

		StartCoroutine ("WaitedDestroy");

		if (isCross) {
			if (transform.position.z - playerRef.transform.position.z < -4000f) {
				GlobalVariables.isSpawned2 = false;
				Destroy (this.gameObject);
				Destroy (this.gameObject.transform.parent.gameObject);
			}
		}
	}
}
