// A plain stand-in for the Unity engine, not Unity: sprites, sound and 2D bodies, with no renderer, sound device or physics.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		// The clips given to PlayOneShot, as there is no sound device to hear them on.
		public List<AudioClip> playedOneShots = new List<AudioClip> ();

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			playedOneShots.Add (clip);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// A force over one 0.02 s step on a mass of 1; no physics step moves the body.
		public void AddForce (Vector2 force)
		{
			velocity = new Vector2 (velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class BoxCollider2D : Component
	{
	}
}
