using UnityEngine;

public class BikeSFX : MonoBehaviour
{

	public static BikeSFX instance;


	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
	
	}

	/// <summary>
	/// Muting zeroes volume here. Update resets it to 0 or 1 every frame.
	/// </summary>
	public void PlayBikeSound()
	{
		if(GlobalVariables.muteSound)
		{
			audio.volume = 0;
		}
		
		audio.Play ();
	
	}

	public void StopBikeSound()
	{
		audio.Stop ();
	}
	// Update is called once per frame
	void Update ()
	{
		if(GlobalVariables.muteSound)
		{
			audio.volume = 0;
		}
		else
		{
			audio.volume = 1;
		}
	}
}
