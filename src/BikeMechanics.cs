/*
 * Drives the player bike every frame through BikeMovement. A first tap fires the Start animation.
 * Then, while not paused or hit, the bike moves forward at bikeInitialSpeed and sideways by
 * accelerometer tilt, the back wheel spins, and the moved distance is added to GlobalVariables.
 * Speed then follows the mouse button, and the bike's yaw follows the sideways step. Awake
 * publishes the static instance.
 */
using UnityEngine;


[System.Serializable]
public class BikeProperties
{
	public BikeType bikeType;
	public float bikeReference;
	public float initialSpeed;
	public float maxSpeed;
	public float laneSwitchSpeed;
	public float speedIncreaseRate;
}
public class BikeMechanics : MonoBehaviour {

	public static BikeMechanics instance;

	/// to store bike type
	public BikeType bikeType;
	
	/// to store bike reference
	public GameObject bikeRef;
	
	///to store player reference
	public GameObject playerRef;
	
	///initila speed of bike
	public float bikeInitialSpeed;
	
	///lane change speed of bike
	public float laneChangeSpeed;
	
	//max speed of bike 
	public float maxSpeedOfBike;

	public float speedIncreaseFactor;
	
	public int bikeLane;
	public float bikeRotationFactor;
	
	public GameObject frontWheel;
	public GameObject backWheel;
	public float wheelRotationSpeed;
	
	//direction of player
	public Vector3 direction;
	
	
	Animator animator;
	Vector3 lastPos;
	public GameObject tapToPlay;
	float lastAccPos;
	float xDiff, rotDifference;


	void Awake()
	{
		instance = this;
		animator = playerRef.GetComponent<Animator> ();
		GlobalVariables.isStarted = false;
		


	}
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("SHowing ads");
		lastPos = bikeRef.transform.position; 
		GlobalVariables.isPaused = false;
		GlobalVariables.isSpawned1 = false; 
		GlobalVariables.isSpawned2 = false;
		GlobalVariables.distanceCovered = 0;

		// These replace any inspector values, and bikeInitialSpeed then serves as the live speed
		// changed each frame.
		bikeInitialSpeed = 30f;
		
		maxSpeedOfBike = 80f;
		GlobalVariables.isHit = false;
		GlobalVariables.isPaused = false;
		

		
	}
	
	
	public void BikeMovement ()
	{

		if (animator) {
			
			AnimatorStateInfo currentBaseState = animator.GetCurrentAnimatorStateInfo (0);
			
			if (!GlobalVariables.isPaused && Input.GetMouseButtonDown (0)) {
					animator.SetTrigger ("Start");
					tapToPlay.SetActive (false);
				GlobalVariables.isStarted = true;
			}
		}


		

		if (GlobalVariables.isStarted && !GlobalVariables.isPaused && !GlobalVariables.isHit) {
			
			// Only direction.x is used from this keyboard value, as the pitch step, because
			// direction is rebuilt from tilt below.
			direction = new Vector3 (Input.GetAxis ("Horizontal") * laneChangeSpeed * Time.deltaTime, 0, bikeInitialSpeed * Time.deltaTime);

			rotDifference = direction.x;


			// With no key held, the pitch is nudged back toward level. rotation.x is a quaternion
			// component, so only its sign is used.
			if(!Input.anyKey)
			{
				if(playerRef.transform.rotation.x < 0)
				{
					if(playerRef.transform.rotation.x != 0)
					{
						rotDifference +=0.5f;
					}
				}
				if(playerRef.transform.rotation.x > 0)
				{
					if(playerRef.transform.rotation.x != 0 )
					{
						rotDifference -= 0.5f;
					}
				}
				
		}

		playerRef.transform.Rotate (rotDifference, 0,0);

			Vector3 accelration = Vector3.zero; 

		accelration.x = Input.acceleration.x; 
		accelration.y = Input.acceleration.y; 
 
		// Caps tilt at length 1. For example, (0.8, 0.9) has a squared length of 1.45, so it is
		// rescaled.
		if ( accelration.sqrMagnitude > 1 )
			accelration.Normalize();


	


			direction = new Vector3 (accelration.x * laneChangeSpeed * Time.deltaTime, 0, bikeInitialSpeed * Time.deltaTime);
			

			lastAccPos = accelration.x;

			Vector3 temp = bikeRef.transform.position;
			temp.x = Mathf.Clamp (temp.x, -58, 72);
			
			bikeRef.transform.position = temp;

			bikeRef.transform.Translate (direction);

			backWheel.transform.Rotate (-Vector3.forward, bikeInitialSpeed * wheelRotationSpeed, Space.Self);

			
			GlobalVariables.distanceCovered += Vector3.Distance (bikeRef.transform.position, lastPos);
			lastPos = bikeRef.transform.position;
			
			if (bikeInitialSpeed <= maxSpeedOfBike) {
				bikeInitialSpeed += speedIncreaseFactor;
			}

				laneChangeSpeed = bikeInitialSpeed / 2;

				if(Input.GetMouseButton(0))
				{

					if(bikeInitialSpeed <= 280)
					{
						bikeInitialSpeed +=0.5f;
					}
					
				}
				else
				{
					// Releasing the button drops speed by 0.5 per frame, down to 140. From the
					// start value of 30, the first frame without a press jumps the speed to 140.
					// That is above maxSpeedOfBike (80), so speedIncreaseFactor stops being added.
					bikeInitialSpeed -=0.5f;

					if(bikeInitialSpeed <= 140)
					{
						bikeInitialSpeed = 140;
					}

				}

			
		}
		
		GlobalVariables.bikeSpeed = bikeInitialSpeed;
		
		// lastAccPos was just set to the tilt, so xDiff is the step minus the tilt. A gap above
		// 0.25 either way yaws the bike by bikeRotationFactor, and a smaller gap faces it
		// straight. A gap of exactly ±0.25 leaves the yaw unchanged.
		xDiff = direction.x - lastAccPos;
		if (xDiff < -0.25f) {
			
			bikeRef.transform.eulerAngles = new Vector3 (0, -bikeRotationFactor, 0);
			animator.SetFloat ("directionX", direction.x);
			
			bikeRef.transform.Rotate (0, 0, 0);
		} else if (xDiff > 0.25f) {
			
			bikeRef.transform.eulerAngles = new Vector3 (0, bikeRotationFactor, 0);
			
			animator.SetFloat ("directionX", direction.x);
			bikeRef.transform.Rotate (0, 0, 0);
		} else if (xDiff > -0.25 && xDiff < 0.25) {
			bikeRef.transform.eulerAngles = new Vector3 (0, 0, 0);

			animator.SetFloat ("directionX", direction.x);
		}
		
	}
	void OnGUI()
	{
		var disFactor = direction.ToString ();
		var accelration = Input.acceleration.x.ToString ();

	}
	// Update is called once per frame
	void Update ()
	{
		BikeMovement ();
		
	}
}
