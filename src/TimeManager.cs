using UnityEngine;

/// <summary>
/// The run's timer: it counts down from 4:00 while the run goes on and ends the game at 0:00.
/// TerrainManager resets it at each checkpoint.
/// </summary>
public class TimeManager : MonoBehaviour
{

	public static float minutes, seconds;
	public static bool gameEnd, gamePause;

	void Start ()
	{
		// Statics outlive a scene reload, so the timer is set here.
		minutes = 4f;
		seconds = 0f;
		gameEnd = false;
	}

	void Update ()
	{
		if (!GlobalVariables.isStarted || GlobalVariables.isPaused || GlobalVariables.isHit || gameEnd || gamePause)
			return;

		seconds -= Time.deltaTime;
		if (seconds < 0 && minutes > 0) {
			minutes--;
			seconds += 60f;
		}
		if (seconds <= 0 && minutes <= 0) {
			seconds = 0;
			gameEnd = true;
		}
	}
}
