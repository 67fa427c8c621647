/*
 * Builds the race scene in code before the first Engine.Step. It clears the engine's objects, sets
 * the menu statics, then creates each object and component and fills their public fields by
 * assignment. Nothing runs in the constructor itself: Awake and Start come in the first step, and
 * only for active objects. The public fields give the host and the tests the objects they drive
 * and read.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race scene, built in code as the Unity scene holds it. Art is blank GameObjects; prefabs
/// sit under an inactive "Assets" object, out of play.
/// </summary>
public class RaceScene
{
	/// <summary>
	/// The host reads this to time the clip's end event. At the speed of 1.5 that the tests expect,
	/// the clip ends after 3 / 1.5 = 2 seconds of game time.
	/// </summary>
	public const float clipLength = 3f;
	public GameObject[] bikes = new GameObject [4];
	public GameObject bike, rider, tapToPlay, camera, billboard, needle, traffic, crossTraffic, wall, obstacle;

	public RaceScene ()
	{
		// Each RaceScene is a scene load: without this, tag and name lookups could return objects
		// left by the previous scene.
		Engine.Clear ();
		// This gives the obstacle on layer 8 a name through LayerMask.LayerToName, while the wall
		// on layer 0 reads Default.
		LayerMask.layers [8] = "CollisionLayer";
		// What the menus leave: player 1's first bike, sound on.
		GlobalVariables.selectedPlayerIndex = 1;
		GlobalVariables.selectedBikeIndex = 1;
		GlobalVariables.muteSound = false;
		var assets = new GameObject ("Assets");
		// Children of this inactive object get no Awake or Update, and Find skips them. A clone
		// from Instantiate copies the child's own active flag but not its parent, so clones are
		// live.
		assets.SetActive (false);

		// The ridden bike comes first, so that a tag lookup before TerrainManager's Start finds it.
		for (int i = 0; i < 4; i++)
			bikes [i] = new GameObject ("Bike" + i) { tag = "PlayerBike" };
		// FindGameObjectWithTag returns the first active match in creation order, so it finds
		// bikes[0].
		bike = bikes [0];
		rider = Child ("Rider", bike);
		rider.AddComponent<Animator> ();
		tapToPlay = Hidden ("TapToPlay");
		var mechanics = bike.AddComponent<BikeMechanics> ();
		mechanics.bikeRef = bike;
		mechanics.playerRef = rider;
		mechanics.frontWheel = Child ("FrontWheel", bike);
		mechanics.backWheel = Child ("BackWheel", bike);
		mechanics.tapToPlay = tapToPlay;
		mechanics.laneChangeSpeed = 15;
		mechanics.speedIncreaseFactor = 0.1f;
		mechanics.wheelRotationSpeed = 0.1f;
		mechanics.bikeRotationFactor = 10;
		bike.AddComponent<BikeCollision> ();
		bike.AddComponent<AudioSource> ();
		bike.AddComponent<BikeSFX> ();
		var button = new GameObject ("PlayButton");
		button.AddComponent<AudioSource> ();
		button.AddComponent<ClickSFX> ();

		var tile = Child ("Tile", assets);
		tile.AddComponent<TerrainTile> ().tileLength = 100;
		var game = new GameObject ("Game");
		var terrain = game.AddComponent<TerrainManager> ();
		terrain.bikes = bikes;
		terrain.groundBase = new[] { tile };
		terrain.blockLength = 100;
		game.AddComponent<TimeManager> ();
		game.AddComponent<CameraFade> ();
		new GameObject ("Speedtraps").AddComponent<Text> ();
		new GameObject ("Checkpoints").AddComponent<Text> ();

		camera = new GameObject ("Camera");
		camera.AddComponent<Animation> ().clips ["cameraAnim"] = new AnimationState ();
		var cinematic = camera.AddComponent<CinematicScript> ();
		cinematic.camerRef = camera;
		cinematic.waitSeconds = 1;
		cinematic.animSpeed = 1.5f;
		billboard = new GameObject ("Billboard");
		billboard.transform.position = new Vector3 (80, 20, 1500);
		billboard.AddComponent<CameraLookAt> ().camera = camera;

		var speedometer = new GameObject ("Speedometer").AddComponent<Speedometer> ();
		speedometer.smDisplay = Hidden ("Display");
		speedometer.smNeedle = needle = Hidden ("Needle");
		speedometer.km = Hidden ("Km").AddComponent<TextMesh> ();

		var car = Child ("Car", assets);
		car.AddComponent<VehicleSystem> ();
		// There are two spawn points, at x -20 and 20; the crossing set has one at -30.
		traffic = Traffic (600, false, car, -20, 20);
		crossTraffic = Traffic (900, true, car, -30);
		crossTraffic.transform.parent = new GameObject ("Crossing").transform;
		// Obstacles span the road: the host's physics reports them when the bike reaches their z.
		wall = Obstacle (0, 3000);
		obstacle = Obstacle (8, 5500);
	}

	static GameObject Child (string name, GameObject parent)
	{
		var g = new GameObject (name);
		g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Hidden (string name)
	{
		var g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	static GameObject Traffic (float z, bool isCross, GameObject car, params float[] spawnX)
	{
		var set = new GameObject (isCross ? "CrossTraffic" : "Traffic");
		set.transform.position = new Vector3 (0, 0, z);
		foreach (var x in spawnX)
			Child ("SpawnPoint", set).transform.position = new Vector3 (x, 0, z);
		var movement = set.AddComponent<TrafficSetMovement> ();
		movement.prefabs = new[] { car };
		movement.isCross = isCross;
		movement.initialSpeed = 10;
		movement.speedIncreaseFactor = 3;
		movement.maxSpeed = 20;
		return set;
	}

	static GameObject Obstacle (int layer, float z)
	{
		var g = new GameObject ("Obstacle" + layer) { layer = layer };
		g.transform.position = new Vector3 (0, 0, z);
		g.AddComponent<Collider> ();
		return g;
	}
}
