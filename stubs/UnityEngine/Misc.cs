// Stand-in for the Unity engine, not the engine: animation, sound, text, settings and logging as
// state that can be read back. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct AnimatorStateInfo { }

	// Keeps the parameters set; a trigger reads 1.
	public class Animator : Component
	{
		public readonly Dictionary<string, float> parameters = new ();
		public void SetTrigger (string name) => parameters [name] = 1;
		public void SetFloat (string name, float value) => parameters [name] = value;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new ();
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	// Clips are added by name by whoever builds the scene.
	public class Animation : Component
	{
		public readonly Dictionary<string, AnimationState> clips = new ();
		public string playing;
		public AnimationState this [string name] => clips [name];
		public void Play (string animation) => playing = animation;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class LayerMask
	{
		// The engine's Default; the project's settings add their own.
		public static readonly Dictionary<int, string> layers = new () { [0] = "Default" };
		public static string LayerToName (int layer) => layers.GetValueOrDefault (layer, "");
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> floats = new ();
		public static void SetFloat (string key, float value) => floats [key] = value;
		public static float GetFloat (string key) => floats.GetValueOrDefault (key);
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel (int index) => loadedLevel = index;
	}

	public static class Debug
	{
		public static void Log (object message) => System.Console.WriteLine (message);
	}

	public static class Random
	{
		public static int Range (int min, int max) => System.Random.Shared.Next (min, max);
	}

	public struct Color
	{
		public Color (float r, float g, float b, float a) { }
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height) { }
	}

	public class Texture2D : Object
	{
		public static readonly Texture2D whiteTexture = new ();
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	// Takes the drawing calls and draws nothing: a renderer isn't rebuilt.
	public static class GUI
	{
		public static Color color;
		public static void DrawTexture (Rect position, Texture2D image) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
