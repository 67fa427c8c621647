using UnityEngine;
using System.Collections;

public class CinematicScript : MonoBehaviour
{
	
	#region Variables
	
	public GameObject camerRef;
	Animation cameraAnim;

	public float waitSeconds;

	public float animSpeed;
	#endregion
	
	/// <summary>
	/// Resets the flag on each scene load until ShowGame runs.
	/// </summary>
	void Awake()
	{

		GlobalVariables.isShownCinematic = false;
		cameraAnim =camerRef.GetComponent<Animation> ();
	}

	IEnumerator StartAnimation()
	{
		
		// The Animation component must hold a clip named "cameraAnim".
		yield return new WaitForSeconds (waitSeconds);
		cameraAnim["cameraAnim"].speed = animSpeed;
		cameraAnim.Play("cameraAnim");

	}
	
	//is called after cinematic is completed
	public void ShowGame()
	{
		GlobalVariables.isShownCinematic = true;
		BikeMechanics.instance.tapToPlay.SetActive (true);
	}
	
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine ("StartAnimation");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
}
