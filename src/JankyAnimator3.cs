/*
 * Animates sprites on the objects named "babyLegs" and "babyArms". The legs step through four walk
 * frames while walking is true, and the arms step through eight attack frames while attacking is
 * true. Each part falls back to its idle sprite when its flag is false. Update starts a cycle only
 * when its restart flag is set, and each coroutine sets that flag again at its end, so a cycle
 * repeats for as long as its flag stays true.
 */
using UnityEngine;
using System.Collections;

public class JankyAnimator3 : MonoBehaviour {
	
	public GameObject legs;
	public GameObject arms;
	
	public Sprite[] legWalk;
	public Sprite[] armAttack;
	
	public Sprite legIdle;
	public Sprite armIdle;
	
	public bool walking;
	/// <summary>
	/// Starts true, and attackCycle never clears it, so the arm frames loop every 0.32 seconds (8 ×
	/// 0.04) until it is set false.
	/// </summary>
	public bool attacking = true;
	
	bool restartWalk = true;
	public bool restartAttack = true;
	
	// Use this for initialization
	void Start ()
	{
		legs = GameObject.Find ("babyLegs");
		arms = GameObject.Find ("babyArms");
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (walking == true)
		{
			if (restartWalk == true)
			{
				StartCoroutine (walkCycle());
				restartWalk = false;
			}
			
		}
		
		else
		{
			legs.GetComponent<SpriteRenderer> ().sprite = legIdle;
		}
		
		if (attacking == true)
		{
			if (restartAttack == true)
			{
				StartCoroutine (attackCycle());
				restartAttack = false;
			}
			
		}
		
		else
		{
			arms.GetComponent<SpriteRenderer> ().sprite = armIdle;
		}
		
	}
	
	/// <summary>
	/// One walk loop takes 0.24 seconds (4 × 0.06). Update restarts it on the first frame after
	/// restartWalk turns true, provided walking is still set.
	/// </summary>
	IEnumerator walkCycle ()
	{
		
		legs.GetComponent<SpriteRenderer> ().sprite = legWalk [0];
		yield return new WaitForSeconds(0.06f);
		legs.GetComponent<SpriteRenderer> ().sprite = legWalk [1];
		yield return new WaitForSeconds(0.06f);
		legs.GetComponent<SpriteRenderer> ().sprite = legWalk [2];
		yield return new WaitForSeconds(0.06f);
		legs.GetComponent<SpriteRenderer> ().sprite = legWalk [3];
		yield return new WaitForSeconds(0.06f);
		restartWalk = true;
		
	}
	
	IEnumerator attackCycle ()
	{
		
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [0];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [1];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [2];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [3];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [4];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [5];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [6];
		yield return new WaitForSeconds(0.04f);
		arms.GetComponent<SpriteRenderer> ().sprite = armAttack [7];
		yield return new WaitForSeconds(0.04f); 
		restartAttack = true;
		
	}
}
