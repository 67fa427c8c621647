/*
 * Plays the race scene frame by frame through Engine.Step and checks the gameplay scripts by their
 * visible effects. Each test drives play through the Input statics and reads components,
 * PlayerPrefs and GlobalVariables. The engine's object list, Time and Input are static, so tests
 * run one after another. A step of 1/30 s means 30 frames make one second of game time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the race scene as the start builds it; the scripts reset the shared statics.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so each test gets its own RaceScene, and its
	/// constructor clears the previous test's objects.
	/// </summary>
	readonly RaceScene s = new RaceScene ();

	public GameTests ()
	{
		// Input's fields are static and outlive a test, so a button still held or a tilt left by
		// the previous test is cleared here.
		Input.mouseHeld = false;
		Input.acceleration = Vector3.zero;
	}

	static void Run (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Step (1 / 30f);
	}

	/// <summary>
	/// The button is down for exactly one frame: Engine.Step copies mouseHeld into wasHeld at the
	/// frame's end, so GetMouseButtonDown is true only in that frame.
	/// </summary>
	static void Tap ()
	{
		Input.mouseHeld = true;
		Run (1);
		Input.mouseHeld = false;
	}

	static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	[Fact]
	public void Riding ()
	{
		var m = s.bike.GetComponent<BikeMechanics> ();
		Run (2);
		Assert.Equal (0, GlobalVariables.distanceCovered);
		Tap ();
		Run (1);
		Assert.Equal (140, m.bikeInitialSpeed);
		var z = s.bike.transform.position.z;
		Assert.Equal (z, GlobalVariables.distanceCovered, 3);
		Input.mouseHeld = true;
		Run (2);
		Assert.Equal (141, GlobalVariables.bikeSpeed);
		Run (600);
		Assert.Equal (280.5f, m.bikeInitialSpeed);
		Input.mouseHeld = false;
		Run (10);
		// Ten released frames take 5 off the 280.5 held speed, half a unit a frame; 300 more bring
		// it back to the base of 140.
		Assert.Equal (275.5f, m.bikeInitialSpeed);
		Run (300);
		Assert.Equal (140, m.bikeInitialSpeed);

		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Run (150);
		Assert.InRange (s.bike.transform.position.x, 72f, 75f);
		// Only the y component is compared, which is enough for a pure turn about y of 10 degrees.
		Assert.Equal (Quaternion.Euler (0, 10, 0).y, s.bike.transform.rotation.y, 4);
		Input.acceleration = new Vector3 (-0.5f, 0, 0);
		Run (150);
		Assert.InRange (s.bike.transform.position.x, -61f, -58f);
		Assert.Equal (Quaternion.Euler (0, -10, 0).y, s.bike.transform.rotation.y, 4);
	}

	[Fact]
	public void TapToPlay ()
	{
		var animator = s.rider.GetComponent<Animator> ();
		Run (1);
		s.tapToPlay.SetActive (true);
		GlobalVariables.isPaused = true;
		Tap ();
		Assert.False (animator.parameters.ContainsKey ("Start"));
		Assert.True (s.tapToPlay.activeSelf);
		Run (1);
		GlobalVariables.isPaused = false;
		Tap ();
		Assert.Equal (1, animator.parameters ["Start"]);
		Assert.False (s.tapToPlay.activeSelf);
	}

	[Fact]
	public void Crash ()
	{
		Run (30);
		GlobalVariables.noOfHits = 4;
		TerrainManager.cpCounter = 2;
		Application.loadedLevel = 0;
		// The wall sits on layer 0, Default, so hitting it changes nothing; the obstacle on the
		// named layer 8 counts as a hit.
		s.bike.SendMessage ("OnTriggerEnter", s.wall.GetComponent<Collider> ());
		Assert.False (GlobalVariables.isHit);
		Assert.Equal (4, GlobalVariables.noOfHits);
		s.bike.SendMessage ("OnTriggerEnter", s.obstacle.GetComponent<Collider> ());
		Assert.True (GlobalVariables.isHit);
		Assert.Equal (GlobalVariables.distanceCovered, PlayerPrefs.GetFloat ("Distance Travelled"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("Checkpoints Travelled"));
		Assert.Equal (4, PlayerPrefs.GetFloat ("Hits Perfromed"));
		Assert.Equal (5, GlobalVariables.noOfHits);
		// The fade reaches full black within 58 frames, but the change to level 3 comes only in
		// the next 4 frames.
		Run (58);
		Assert.Equal (1, CameraFade.instance.alpha);
		Assert.Equal (0, Application.loadedLevel);
		Run (4);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Sounds ()
	{
		Run (1);
		var sources = new[] { BikeSFX.instance.audio, ClickSFX.instance.audio };
		GlobalVariables.muteSound = true;
		BikeSFX.instance.PlayBikeSound ();
		ClickSFX.instance.PlayClickSound ();
		foreach (var a in sources)
			Assert.True (a.isPlaying && a.volume == 0);
		GlobalVariables.muteSound = false;
		Run (1);
		BikeSFX.instance.StopBikeSound ();
		ClickSFX.instance.StopClickSound ();
		foreach (var a in sources)
			Assert.True (!a.isPlaying && a.volume == 1);
	}

	[Fact]
	public void Billboard ()
	{
		s.camera.transform.position = new Vector3 (0, 20, 1000);
		Run (1);
		var facing = s.billboard.transform.rotation * Vector3.forward;
		var toCamera = s.camera.transform.position - s.billboard.transform.position;
		toCamera.Normalize ();
		Assert.True (Vector3.Distance (facing, toCamera) < 1e-4f);
	}

	[Fact]
	public void Cinematic ()
	{
		var anim = s.camera.GetComponent<Animation> ();
		// After 29 frames, under one second, the clip has not played; after 32, just past one
		// second, it plays.
		Run (29);
		Assert.Null (anim.playing);
		Run (3);
		Assert.Equal ("cameraAnim", anim.playing);
		Assert.Equal (1.5f, anim ["cameraAnim"].speed);
		Assert.False (GlobalVariables.isShownCinematic || s.tapToPlay.activeSelf);
		s.camera.SendMessage ("ShowGame");
		Assert.True (GlobalVariables.isShownCinematic && s.tapToPlay.activeSelf);
	}

	[Fact]
	public void Speedometer ()
	{
		Run (2);
		Assert.False (s.needle.activeSelf);
		s.camera.SendMessage ("ShowGame");
		Tap ();
		Run (181);
		Assert.True (s.needle.activeSelf);
		// Speed 140: the sweep ends at 230 - 140 = 90 degrees, then the next starts at 180.
		Assert.Equal (Quaternion.Euler (0, 0, 90).z, s.needle.transform.rotation.z, 4);
		Run (3);
		Assert.Equal (Quaternion.Euler (0, 0, 179.5f).z, s.needle.transform.rotation.z, 4);
		GlobalVariables.isPaused = true;
		GlobalVariables.distanceCovered = 12345.6f;
		Run (1);
		// A distance of 12345.6 shows as 12.3, with one decimal, and the display still updates
		// while paused.
		Assert.Equal ("12.3", GameObject.Find ("Km").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void TerrainAndCheckpoints ()
	{
		Tap ();
		Run (4);
		Assert.Equal (new[] { true, false, false, false }, System.Array.ConvertAll (s.bikes, b => b.activeSelf));
		Assert.Equal ("5", Text ("Speedtraps"));
		Assert.True (TimeManager.minutes == 3 && TimeManager.seconds < 60);
		TimeManager.minutes = 1;
		Run (400);
		Assert.Equal ("1", Text ("Checkpoints"));
		// Reaching a checkpoint has set the timer back to three minutes from the one that was
		// left.
		Assert.Equal (3, TimeManager.minutes);
		TimeManager.minutes = 0;
		// Two frames of 1/30 s overrun the 0.05 s left, so the timer clamps to 0 and ends the
		// game.
		TimeManager.seconds = 0.05f;
		Run (2);
		Assert.True (TimeManager.gameEnd && TimeManager.seconds == 0);
		Run (300);
		Assert.Equal (1, TerrainManager.cpCounter);
		Assert.True (TerrainManager.stCounter > 10);
	}

	[Fact]
	public void Traffic ()
	{
		Tap ();
		var cars = s.traffic.transform.GetComponentsInChildren<VehicleSystem> ();
		var cross = s.crossTraffic.transform.GetComponentsInChildren<VehicleSystem> () [0];
		Assert.True (cars [0].transform.position.x < 0 && cars [0].isChangeLane);
		Assert.True (cars [1].transform.position.x > 0 && !cars [1].isChangeLane);
		Assert.True (cross.isCross);
		Run (4);
		Assert.Equal (22, s.traffic.GetComponent<TrafficSetMovement> ().initialSpeed);
		Assert.True (cars [0].transform.position.z < 600 && cars [1].transform.position.z > 600);
		Assert.True (cross.transform.position.x > -30 && cross.transform.position.z == 900);

		// At z 4401 the bike is 3801 past the traffic set at 600 and 3501 past the crossing at
		// 900. The first set goes now; the second stays until z 4901, when the bike is 4001 past
		// it.
		s.bike.transform.position = new Vector3 (0, 0, 4401);
		Run (1);
		Assert.False (s.traffic);
		Assert.False (cars [0]);
		Assert.True (s.crossTraffic);
		s.bike.transform.position = new Vector3 (0, 0, 4901);
		Run (1);
		Assert.False (s.crossTraffic);
	}
}
