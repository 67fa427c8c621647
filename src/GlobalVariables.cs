/// <summary>
/// The state that the scripts share. Statics outlive a scene load; the scripts reset their own.
/// </summary>
public static class GlobalVariables
{
	public static bool isStarted, isPaused, isHit, isShownCinematic, muteSound, isSpawned1, isSpawned2;
	public static int noOfHits, selectedPlayerIndex, selectedBikeIndex;
	public static float distanceCovered, bikeSpeed;
}
