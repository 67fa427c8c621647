using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: plays a run of the race scene at 30 frames a second, as a player plays it,
// and prints what happens.
const float dt = 1 / 30f;
var s = new RaceScene ();
var cameraAnim = s.camera.GetComponent<Animation> ();
float clipTime = 0;
var touched = new HashSet<GameObject> ();

for (int f = 1; f <= 1800 && Application.loadedLevel != 3; f++) {
	float t = f * dt;
	// The player taps once the game shows, holds until 20 s, tilts left, then right.
	Input.mouseHeld = t >= 4 && t < 20;
	Input.acceleration = new Vector3 (t >= 7.5f && t < 9.5f ? -0.5f : t >= 9.5f && t < 11.5f ? 0.5f : 0, 0, 0);
	if (Input.GetMouseButtonDown (0)) {
		ClickSFX.instance.PlayClickSound ();
		BikeSFX.instance.PlayBikeSound ();
	}
	// Physics: a trigger contact when the bike reaches an obstacle.
	foreach (var o in new[] { s.wall, s.obstacle })
		if (s.bike.transform.position.z >= o.transform.position.z && touched.Add (o))
			s.bike.SendMessage ("OnTriggerEnter", o.GetComponent<Collider> ());
	Engine.Step (dt);
	// The clip's end event, once it has played its length at its speed.
	if (cameraAnim.playing != null && clipTime < RaceScene.clipLength
		&& (clipTime += dt * cameraAnim ["cameraAnim"].speed) >= RaceScene.clipLength)
		s.camera.SendMessage ("ShowGame");

	if (f % 30 == 0) {
		var b = s.bike.transform;
		var n = s.needle.transform.rotation;
		var cars = Cars (s.traffic);
		Console.WriteLine ($"{t,3:0}s speed {GlobalVariables.bikeSpeed,5:0.0} dist {GlobalVariables.distanceCovered,5:0} km {Text ("Km")}"
			+ $" needle {Angle (n.z, n.w),4:0} traps {Text ("Speedtraps")} cps {Text ("Checkpoints")} timer {TimeManager.minutes}:{(int)TimeManager.seconds:00}"
			+ $" x {b.position.x,5:0.0} yaw {Angle (b.rotation.y, b.rotation.w),3:0} cars {cars.Length + Cars (s.crossTraffic).Length}"
			+ $" car z {(cars.Length > 0 ? cars [0].transform.position.z : float.NaN):0}");
	}
}
Console.WriteLine ($"fade alpha {CameraFade.instance.alpha}; saved distance {PlayerPrefs.GetFloat ("Distance Travelled"):0},"
	+ $" checkpoints {PlayerPrefs.GetFloat ("Checkpoints Travelled")}, hits {PlayerPrefs.GetFloat ("Hits Perfromed")};"
	+ $" noOfHits {GlobalVariables.noOfHits}; loaded level {Application.loadedLevel}");

static float Angle (float axis, float w) => 2 * MathF.Atan2 (axis, w) * 180 / MathF.PI;
static VehicleSystem[] Cars (GameObject set) => set ? set.transform.GetComponentsInChildren<VehicleSystem> () : new VehicleSystem [0];
static string Text (string name) => GameObject.Find (name) is GameObject g ? g.GetComponent<Text> ()?.text ?? g.GetComponent<TextMesh> ()?.text : "-";
