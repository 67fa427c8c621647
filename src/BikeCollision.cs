/*
 * Ends a run when the bike enters a trigger on the layer named CollisionLayer: the screen blacks
 * out, run stats go to PlayerPrefs and scene 3 loads two seconds later.
 */
using UnityEngine;
using System.Collections;

public class BikeCollision : MonoBehaviour
{

	string layerName;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnCollisionEnter(Collision collision)
	{

		layerName = LayerMask.LayerToName (collision.gameObject.layer);
	}

	void OnTriggerEnter(Collider other)
	{
		layerName = LayerMask.LayerToName (other.gameObject.layer);
		
		switch(layerName)
		{
		case "CollisionLayer":
			// Only the first hit counts, and later triggers do nothing while isHit stays true.
			if (GlobalVariables.isHit)
				break;
			GlobalVariables.isHit = true;
			CameraFade.instance.ScreenBlackOut ();
			StartCoroutine(LoadNextLevel());
			break;
			
			
		default:
			break;
		}
	}
		IEnumerator LoadNextLevel()
		{
		PlayerPrefs.SetFloat ("Distance Travelled", GlobalVariables.distanceCovered);
		PlayerPrefs.SetFloat ("Checkpoints Travelled", TerrainManager.cpCounter);
		// Saved before the increment below, so it holds the earlier count.
		PlayerPrefs.SetFloat ("Hits Perfromed", GlobalVariables.noOfHits);
		
		GlobalVariables.noOfHits ++;
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(3);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
