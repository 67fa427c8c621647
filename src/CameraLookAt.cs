using UnityEngine;

/// <summary>
/// Keeps this object facing the camera object's position every frame.
/// </summary>
public class CameraLookAt : MonoBehaviour
{

	public GameObject camera;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		transform.LookAt (camera.transform.position);
	
	}
}
