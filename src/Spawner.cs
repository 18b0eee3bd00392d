using UnityEngine;

/// <summary>
/// One flag, left false until the birth turns it on.
/// </summary>
public class Spawner : MonoBehaviour {

	public bool enemiesEnabled;
}
