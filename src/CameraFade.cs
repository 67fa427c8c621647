using UnityEngine;

/// <summary>
/// ScreenBlackOut fades the screen to black: the alpha rises from 0 to 1 in one second of game
/// time, drawn over the whole screen.
/// </summary>
public class CameraFade : MonoBehaviour
{

	public static CameraFade instance;
	public float alpha;
	bool isFading;

	void Awake ()
	{
		instance = this;
	}

	public void ScreenBlackOut ()
	{
		isFading = true;
	}

	void Update ()
	{
		if (isFading)
			alpha = Mathf.Clamp (alpha + Time.deltaTime, 0, 1);
	}

	void OnGUI ()
	{
		GUI.color = new Color (0, 0, 0, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
