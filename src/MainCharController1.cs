using UnityEngine;

/// <summary>
/// Character2's flags; canBeControlled stays true at load, so no birth here.
/// </summary>
public class MainCharController1 : MonoBehaviour {

	public bool canBeControlled = true;
	public bool babyInitialized;
}
