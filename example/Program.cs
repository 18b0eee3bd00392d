using System;
using UnityEngine;

// Unity's part: loads level 0, then plays one second (50 frames of 0.02 s) for each line read,
// the line's characters being the keys pressed in its first frame, and prints what the level shows.
Host.levelLoader = Level.Load;
Host.LoadLevel (0);
string line;
while ((line = Console.ReadLine ()) != null)
{
	// Each character is one key name, down only in the next frame.
	foreach (char key in line)
		Host.PressKey (key.ToString ());
	for (int frame = 0; frame < 50; frame++)
		Host.PlayFrame (0.02f);
	// Found again for each line, as a level reload builds new objects.
	Transform camera = GameObject.Find ("Main Camera").transform;
	Console.WriteLine ("t={0:0.00} legs1={1} arms2={2} babyArms={3} enemySprite={4} Tile3.y={5:0.000} camera=({6:0.00}, {7:0.00}) tilt={8:0.0} born={9} music={10}",
		Time.time, Shows ("legs1"), Shows ("arms2"), Shows ("babyArms"), Shows ("enemySprite"),
		GameObject.Find ("Tile3").transform.position.y, camera.position.x, camera.position.y, Level.Tilt (camera.rotation),
		GameObject.Find ("Baby").GetComponent<BabyScript> ().born, GameObject.Find ("AudioPlay").GetComponent<AudioSource> ().isPlaying);
}

static string Shows (string name)
{
	// Throws if the object, its renderer or its sprite is missing.
	return GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite.name;
}
