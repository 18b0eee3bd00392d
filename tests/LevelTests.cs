/*
 * Checks the level's scripts by playing host frames and reading the results back by object name:
 * sprite names, positions, rotations, flags and sounds. Play turns seconds into whole frames,
 * Frames records a sprite after each frame, and Find fetches a component. Several tests reload the
 * level partway and change a setting, which gives fresh objects, so anything fetched before the
 * reload must be fetched again.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The level is one, so its tests play one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads level 0 as example/ builds it and plays frames of 0.02 s.
public class LevelTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test; LoadLevel clears
	/// the last test's objects, but Time is not reset, so tests compare durations, not clock
	/// readings.
	/// </summary>
	public LevelTests ()
	{
		Host.levelLoader = Level.Load;
		Host.LoadLevel (0);
	}

	static void Play (float seconds)
	{
		// Float division is inexact, so 0.1f / 0.02f may land just under or over 5; rounding gives
		// 5 frames, 1 s gives 50 and 0.02 gives 1.
		for (int frame = 0; frame < Math.Round (seconds / 0.02f); frame++)
			Host.PlayFrame (0.02f);
	}

	// The sprite that the object shows after each of the next frames.
	static string[] Frames (string name, int count)
	{
		SpriteRenderer renderer = GameObject.Find (name).GetComponent<SpriteRenderer> ();
		// The renderer is looked up once, so a level reload during the frames would leave it
		// reading the old object.
		return Enumerable.Range (0, count).Select (frame => { Play (0.02f); return renderer.sprite.name; }).ToArray ();
	}

	static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	[Fact]
	public void MantisLegsWalkThenIdleAndArmsAttackOnce ()
	{
		string[] legs = Frames ("legs1", 13);
		for (int step = 0; step < 4; step++)
			Assert.Equal (new[] { "legWalk" + step, "legWalk" + step, "legWalk" + step }, legs.Skip (step * 3).Take (3));
		Find<JankyAnimator> ("Character1").walking = false;
		Assert.Equal ("legIdle", Frames ("legs1", 1)[0]);

		Host.LoadLevel (0);
		string[] arms = Frames ("arms2", 18);
		for (int step = 0; step < 8; step++)
			Assert.Equal (new[] { "armAttack" + step, "armAttack" + step }, arms.Skip (step * 2).Take (2));
		Assert.Equal ("armIdle", arms[17]);
		Assert.False (Find<JankyAnimator2> ("Character2").attacking);
	}

	[Fact]
	public void BabyAttacksOverAndOver ()
	{
		string[] arms = Frames ("babyArms", 18);
		// Index 14 is the first frame of step 7, and by 17 the attack has wrapped back to frame 0,
		// with attacking still set.
		Assert.Equal ("armAttack7", arms[14]);
		Assert.Equal ("armAttack0", arms[17]);
		Assert.True (Find<JankyAnimator3> ("Baby").attacking);
	}

	[Fact]
	public void BugFlapsAndStaysUpright ()
	{
		GameObject.Find ("enemySprite").transform.rotation = Quaternion.Euler (0, 0, 30);
		// The 30° tilt set above must be undone: the bug ends at the identity rotation.
		Assert.Equal (new[] { "fly0", "fly0", "fly1", "fly1", "fly1", "fly0" }, Frames ("enemySprite", 6));
		Assert.Equal (Quaternion.identity, GameObject.Find ("enemySprite").transform.rotation);
	}

	[Fact]
	public void BabyIsBornOnceFromTheMantisOutOfControl ()
	{
		TheKillCounter counter = Find<TheKillCounter> ("KillCounter");
		Vector3 mantis = GameObject.Find ("Character1").transform.position;
		Play (0.02f);
		Transform baby = GameObject.Find ("Baby").transform;
		Assert.Equal (mantis, baby.position);
		Vector2 velocity = baby.GetComponent<Rigidbody2D> ().velocity;
		// A zero cross product means the velocity lies along babySpawnVelocity, and a positive dot
		// product means it points the same way.
		Assert.Equal (0, velocity.x * counter.babySpawnVelocity.y - velocity.y * counter.babySpawnVelocity.x, 3);
		Assert.True (velocity.x * counter.babySpawnVelocity.x + velocity.y * counter.babySpawnVelocity.y > 0);
		GameObject head = GameObject.Find ("head1");
		Assert.Null (head.transform.parent);
		Assert.True (head.rigidbody2D.velocity.y > 0);
		Assert.NotNull (head.GetComponent<BoxCollider2D> ());
		Assert.True (Find<MainCharController> ("Character1").babyInitialized);
		Assert.True (Find<MainCharController1> ("Character2").babyInitialized);
		Assert.True (baby.GetComponent<BabyScript> ().born);
		Assert.True (baby.GetComponent<BabyScript> ().justBorn);
		Assert.True (Find<Spawner> ("spawner").enemiesEnabled);
		// Moving the baby and playing again checks that the birth does not repeat: one birth
		// sound, and the baby is not moved back.
		baby.position = new Vector3 (9, 9, 0);
		Play (0.02f);
		Assert.Equal (new[] { counter.theBirthSound }, counter.audio.playedOneShots);
		Assert.Equal (new Vector3 (9, 9, 0), baby.position);

		Host.LoadLevel (0);
		// One kill is needed and none happens, so five frames pass with no birth and the head
		// stays attached.
		Find<TheKillCounter> ("KillCounter").killsTillBirth = 1;
		Play (0.1f);
		Assert.False (Find<BabyScript> ("Baby").born);
		Assert.NotNull (GameObject.Find ("head1").transform.parent);

		Host.LoadLevel (0);
		// With control swapped, the baby comes from Character2 and only head2 comes off.
		Find<MainCharController> ("Character1").canBeControlled = true;
		Find<MainCharController1> ("Character2").canBeControlled = false;
		Play (0.02f);
		Assert.Equal (GameObject.Find ("Character2").transform.position, GameObject.Find ("Baby").transform.position);
		Assert.Null (GameObject.Find ("head2").transform.parent);
		Assert.NotNull (GameObject.Find ("head1").transform.parent);
	}

	[Fact]
	public void TilesNearAMantisDipAndOthersStay ()
	{
		Vector3 near = GameObject.Find ("Tile3").transform.position;
		Vector3 far = GameObject.Find ("Tile7").transform.position;
		Vector2 safe = GameObject.Find ("Tile3").transform.FindChild ("TileSafePosition").position;
		float distance = Math.Min (Vector2.Distance (safe, GameObject.Find ("tileCheck1").transform.position),
			Vector2.Distance (safe, GameObject.Find ("tileCheck2").transform.position));
		Assert.True (distance < 7);
		Play (0.02f);
		// Tile3 is at x = -2, its safe point at (-2, -1.5); tileCheck1 at (-3, -1) is about 1.118
		// away, so the first frame lowers it by about 1.342. Tile7, at x = 14, is 11 from
		// tileCheck2 and does not move.
		Assert.Equal (near.y - 1.5f / distance, GameObject.Find ("Tile3").transform.position.y, 4);
		Play (1);
		Assert.Equal (far, GameObject.Find ("Tile7").transform.position);
	}

	[Fact]
	public void CameraSwaysWithinItsRangesAndChangesThem ()
	{
		cameraScript sway = Find<cameraScript> ("Main Camera");
		Vector3 start = sway.transform.position;
		float[] tilts = new float[200];
		Vector3[] spots = new Vector3[200];
		for (int frame = 0; frame < 200; frame++)
		{
			Play (0.02f);
			spots[frame] = sway.transform.position;
			tilts[frame] = Level.Tilt (sway.transform.rotation);
		}
		// The 200 frames make 4 s; over 100 distinct spots and tilts show that it keeps moving,
		// while x stays within moveRange, y within a quarter of it and tilt within tiltRange
		// degrees, with 0.01 of slack on position.
		Assert.True (spots.Distinct ().Count () > 100);
		Assert.All (spots, spot => Assert.InRange (spot.x - start.x, -sway.moveRange - 0.01f, sway.moveRange + 0.01f));
		Assert.All (spots, spot => Assert.InRange (spot.y - start.y, -sway.moveRange / 4 - 0.01f, sway.moveRange / 4 + 0.01f));
		Assert.All (tilts, tilt => Assert.InRange (tilt, -sway.tiltRange, sway.tiltRange));
		Assert.True (tilts.Distinct ().Count () > 100);

		float tiltRange = sway.tiltRange;
		sway.ChangeTilt (tiltRange + 10, sway.tiltTimer, sway.moveRange);
		// Right after the call, tiltRange has moved part of the way toward the new value, not all
		// of it.
		Assert.InRange (sway.tiltRange, tiltRange + 0.1f, tiltRange + 9.9f);
	}

	[Fact]
	public void XRestartsTheLevel ()
	{
		Vector3 placed = GameObject.Find ("Character1").transform.position;
		GameObject.Find ("Character1").transform.position = new Vector3 (100, 0, 0);
		Play (0.02f);
		// Playing a frame leaves the moved mantis where it is; only the x key brings it back.
		Assert.Equal (100, GameObject.Find ("Character1").transform.position.x);
		Host.PressKey ("x");
		Play (0.02f);
		// The reload runs at the end of the frame in which x is down, so Find already returns the
		// rebuilt Character1.
		Assert.Equal (placed, GameObject.Find ("Character1").transform.position);
	}

	[Fact]
	public void MusicPausesForSixSecondsAtTheBirth ()
	{
		AudioSource music = Find<AudioSource> ("AudioPlay");
		Play (0.04f);
		// The birth in the first frame stops the music; it is still off when 6.00 s have passed
		// and back on by 6.04 s.
		Assert.False (music.isPlaying);
		Play (5.96f);
		Assert.False (music.isPlaying);
		Play (0.04f);
		Assert.True (music.isPlaying);
	}
}
