// Stand-in for the Unity engine (4.x API): the built-in components the game's scripts use. Nothing
// is drawn or heard: a renderer, a collider and a camera are switches, and an audio source only
// keeps the clip it was told to play.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		bool playing;

		// A disabled source plays nothing.
		public void Play()
		{
			playing = enabled && clip;
		}

		public bool isPlaying { get { return playing && enabled; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// Adds to the velocity, which moves the body each frame.
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		// The camera on the active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach(Camera camera in Object.FindObjectsOfType(typeof(Camera)))
					if(camera.gameObject.tag == "MainCamera")
						return camera;
				return null;
			}
		}
	}

	// What a collision message hands on: the other object. The host makes one to deliver it.
	public class Collision2D
	{
		public GameObject gameObject { get; private set; }

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}
	}
}
