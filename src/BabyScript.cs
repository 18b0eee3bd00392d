/*
 * Two flags with no code here; the birth sets both true.
 */
using UnityEngine;

public class BabyScript : MonoBehaviour {

	public bool born;
	public bool justBorn;
}
