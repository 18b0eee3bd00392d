using UnityEngine;

/// <summary>
/// Character1's flags; the level clears canBeControlled, and the baby comes from that mantis.
/// </summary>
public class MainCharController : MonoBehaviour {

	public bool canBeControlled = true;
	public bool babyInitialized;
}
