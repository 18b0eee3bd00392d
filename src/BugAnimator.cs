/*
 * Flips the child sprite "enemySprite" between two frames every 0.04 seconds and resets its
 * rotation each frame. Update starts the two-frame coroutine again whenever the previous run has
 * set restartFly.
 */
using UnityEngine;
using System.Collections;

public class BugAnimator : MonoBehaviour {

	public Sprite[] fly;
	GameObject mySprite;
	
	/// <summary>
	/// False while flyCycle runs, so Update never starts a second overlapping cycle.
	/// </summary>
	bool restartFly = true;
	
	// Use this for initialization
	void Start () 
	{
		mySprite = transform.FindChild("enemySprite").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		mySprite.transform.rotation = Quaternion.identity;
		if (restartFly)
		{
			StartCoroutine(flyCycle());
			restartFly = false;
		}
		
	}
	
	
	IEnumerator flyCycle ()
	{
		
		mySprite.GetComponent<SpriteRenderer> ().sprite = fly [0];
		yield return new WaitForSeconds(0.04f);
		mySprite.GetComponent<SpriteRenderer> ().sprite = fly [1];
		yield return new WaitForSeconds(0.04f);
		restartFly = true;
	}
}
