/*
 * Builds level 0's objects; each new GameObject joins the level list in creation order, which is
 * the order the host later runs their behaviours each frame. Every object goes through Place,
 * which sets the world position before parenting. Mantis and Dress hold what the two mantises and
 * the three animators share, and Sprites names frames so they can be read back. Tilt turns a
 * rotation into degrees for printing and tests.
 */
using UnityEngine;

// Level 0 as the Unity editor's scene holds it: its objects, named as the scripts look them up,
// and the scripts' fields as the inspector sets them, with blank placeholder sprites.
public static class Level
{
	public static void Load (int index)
	{
		GameObject mantisOne = Mantis ("Character1", "1", -3);
		mantisOne.AddComponent<MainCharController> ().canBeControlled = false;
		// Dress returns its argument as dynamic, so a flag can be set on the same line.
		Dress (mantisOne.AddComponent<JankyAnimator> ()).walking = true;
		GameObject mantisTwo = Mantis ("Character2", "2", 3);
		mantisTwo.AddComponent<MainCharController1> ();
		Dress (mantisTwo.AddComponent<JankyAnimator2> ()).attacking = true;

		GameObject baby = Place ("Baby", null, 0, 4);
		Place ("babyLegs", baby, 0, 4).AddComponent<SpriteRenderer> ();
		Place ("babyArms", baby, 0, 4).AddComponent<SpriteRenderer> ();
		baby.AddComponent<BabyScript> ();
		Dress (baby.AddComponent<JankyAnimator3> ());
		baby.AddComponent<Rigidbody2D> ();

		GameObject bug = Place ("bug", null, 6, 3);
		Place ("enemySprite", bug, 6, 3).AddComponent<SpriteRenderer> ();
		bug.AddComponent<BugAnimator> ().fly = Sprites ("fly", 2);

		// Eight tiles at x = tile * 4 - 14, so -14 to 14 in steps of 4, each with a safe point
		// half a unit higher; the safe points share one name, and GameObject.Find returns the
		// first only, so reach them with FindChild.
		for (int tile = 0; tile < 8; tile++)
		{
			GameObject placed = Place ("Tile" + tile, null, tile * 4 - 14, -2);
			Place ("TileSafePosition", placed, tile * 4 - 14, -1.5f);
			placed.AddComponent<TileScript> ();
		}

		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		cameraScript sway = camera.AddComponent<cameraScript> ();
		sway.tiltRange = 3;
		sway.tiltTimer = 1;
		sway.moveRange = 1;

		GameObject music = Place ("AudioPlay", null, 0, 0);
		music.AddComponent<musicScript> ();
		music.AddComponent<AudioSource> ().Play ();

		GameObject killCounter = Place ("KillCounter", null, 0, 0);
		TheKillCounter counter = killCounter.AddComponent<TheKillCounter> ();
		// With no kills needed, the birth comes in the first frame, as the tests expect.
		counter.killsTillBirth = 0;
		counter.babySpawnVelocity = new Vector2 (0, 300);
		counter.theBirthSound = new AudioClip { name = "birth" };
		killCounter.AddComponent<AudioSource> ();

		Place ("spawner", null, 0, 6).AddComponent<Spawner> ();
	}

	static GameObject Mantis (string name, string number, float x)
	{
		// Children keep the mantis's x and differ in y: legs -0.5, arms 0.5, head 1, tileCheck -1,
		// so legs1 sits at local (0, -0.5).
		GameObject mantis = Place (name, null, x, 0);
		Place ("legs" + number, mantis, x, -0.5f).AddComponent<SpriteRenderer> ();
		Place ("arms" + number, mantis, x, 0.5f).AddComponent<SpriteRenderer> ();
		Place ("head" + number, mantis, x, 1);
		Place ("tileCheck" + number, mantis, x, -1);
		return mantis;
	}

	static GameObject Place (string name, GameObject parent, float x, float y)
	{
		GameObject placed = new GameObject (name);
		placed.transform.position = new Vector3 (x, y, 0);
		if (parent != null)
			placed.transform.parent = parent.transform;
		return placed;
	}

	// The sprite fields that JankyAnimator, JankyAnimator2 and JankyAnimator3 share.
	static dynamic Dress (dynamic animator)
	{
		animator.legWalk = Sprites ("legWalk", 4);
		animator.armAttack = Sprites ("armAttack", 8);
		animator.legIdle = new Sprite { name = "legIdle" };
		animator.armIdle = new Sprite { name = "armIdle" };
		return animator;
	}

	static Sprite[] Sprites (string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int frame = 0; frame < count; frame++)
			sprites[frame] = new Sprite { name = name + frame };
		return sprites;
	}

	// The tilt about z, in degrees, of a rotation the scripts set.
	public static float Tilt (Quaternion rotation)
	{
		// For a turn about z alone, z = sin(θ/2) and w = cos(θ/2), so 2·atan2(z, w) is θ; Euler(0,
		// 0, 30) gives back 30.
		return 2 * System.MathF.Atan2 (rotation.z, rotation.w) * 180 / System.MathF.PI;
	}
}
