/*
 * Resets the static tile and counter state, turns on one bike chosen by player and bike index, and
 * finds it by tag. Each frame, while fewer than max_tiles tiles exist, it places the next ground
 * prefab further along z. Every tile counts down a speed trap on the UI. After ten tiles it resets
 * the TimeManager clock to four minutes and adds a checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class TerrainManager : MonoBehaviour {
	public GameObject[] bikes;
	public GameObject[] groundBase;
	private Vector3 nextPos;	//for terrain
	/// <summary>
	/// Index of the next groundBase prefab; it wraps to 0 past the end, so prefabs repeat in order.
	/// </summary>
	private int landNo;
	public static int no_of_tiles = 0;
	public GameObject bikeRef;
	public float blockLength;
	public static int max_tiles;
	public static int stCounter;
	public static int cpCounter;



	void Start () {
		no_of_tiles = 0;
		max_tiles = 5;
		// Spot for the first tile; each spawn then adds blockLength to z.
		nextPos = new Vector3 (73.0f, -116.37f, 915.0f);
		stCounter = 0;
		cpCounter = 0;

		// Player 1 uses bikes 0 or 1 and player 2 uses bikes 2 or 3. A bike index of 1 picks the
		// first of the pair and any other value the second. Other player values leave every bike
		// as set in the scene.
		switch (GlobalVariables.selectedPlayerIndex) {
		case 1:
			if (GlobalVariables.selectedBikeIndex == 1) {
				bikes [0].SetActive (true);
				for (int i = 0; i < bikes.Length; i++) {
					if (i != 0)
						bikes [i].SetActive (false);
				}
			} else {
				bikes [1].SetActive (true);
				for (int i = 0; i < bikes.Length; i++) {
					if (i != 1)
						bikes [i].SetActive (false);
				}
			}
			break;
		case 2:
			if (GlobalVariables.selectedBikeIndex == 1) {
				bikes [2].SetActive (true);
				for (int i = 0; i < bikes.Length; i++) {
					if (i != 2)
						bikes [i].SetActive (false);
				}
			} else {
				bikes [3].SetActive (true);
				for (int i = 0; i < bikes.Length; i++) {
					if (i != 3)
						bikes [i].SetActive (false);
				}
			}
			break;
		}

		// Searched after activation, since tag lookup finds only active objects, so it returns the
		// chosen bike.
		bikeRef = GameObject.FindGameObjectWithTag ("PlayerBike");
	}

	void Update () {
			if (no_of_tiles < max_tiles) {
				if (landNo == groundBase.Length) {
					landNo = 0;
				}
				Instantiate (groundBase [landNo], nextPos, Quaternion.identity);
				nextPos.z += blockLength;

				stCounter++;
				GameObject.Find ("Speedtraps").GetComponent<Text> ().text = "" + (10 - stCounter);
				Debug.Log ("Space Updated" + stCounter);

				if (!TimeManager.gameEnd && !TimeManager.gamePause) {
					// The tenth tile brings the UI count to 0, then the clock and the trap count
					// reset.
					if (stCounter >= 10) {
						Debug.Log ("Time Updated");
						TimeManager.minutes = 4f;
						TimeManager.seconds = 0f;
						stCounter = 0;
						cpCounter++;
						GameObject.Find ("Speedtraps").GetComponent<Text> ().text = "" + (10 - stCounter);
						GameObject.Find ("Checkpoints").GetComponent<Text> ().text = "" + cpCounter;
					}
				}

				no_of_tiles ++;
				landNo++;
			}
		}
}
