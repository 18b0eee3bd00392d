/*
 * Waits until numberkills reaches killsTillBirth and one of the two characters has canBeControlled
 * false, then runs a one-time birth sequence at that character's position. The sequence moves and
 * pushes the Baby object and detaches that character's head with an upward push. It then flags
 * babyInitialized on both controllers, asks the music object to restart, plays the birth sound,
 * marks the baby born and enables the enemy spawner. birthedBaby limits the sequence to one run.
 * Character1 is checked first, so if both characters are uncontrollable, the birth happens at
 * Character1.
 */
using UnityEngine;

public class TheKillCounter : MonoBehaviour {

	public int numberkills;
	public GameObject mantisOne;
	public GameObject mantisTwo;
	public GameObject theBaby;
	public int killsTillBirth;
	public bool birthedBaby;
	public Vector2 babySpawnVelocity;
	public AudioClip theBirthSound;
	
	// Use this for initialization
	void Start () 
	{
		theBaby = GameObject.Find("Baby");
		birthedBaby = false;
		// Start resets numberkills to 0, so any Inspector value is discarded, but killsTillBirth
		// keeps its Inspector value.
		numberkills = 0;
		mantisOne = GameObject.Find("Character1");
		mantisTwo = GameObject.Find ("Character2");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( numberkills >= killsTillBirth)
		{
			if (mantisOne.GetComponent <MainCharController>().canBeControlled == false)
			{
				Vector3 mantisPos = mantisOne.transform.position;
				
				if (birthedBaby == false)
				{
					theBaby.transform.position = mantisPos;
					theBaby.rigidbody2D.AddForce (babySpawnVelocity);
				 	GameObject theHead = GameObject.Find("head1");
				 	theHead.transform.parent = null;
				 	// The head needs a Rigidbody2D before the next line can read rigidbody2D and
				 	// push it upward. The BoxCollider2D then lets it collide as it falls.
				 	theHead.AddComponent<Rigidbody2D>();
				 	theHead.rigidbody2D.AddForce(new Vector2(0,500));
				 	theHead.AddComponent<BoxCollider2D>();
				 	mantisOne.GetComponent <MainCharController>().babyInitialized = true;
				 	mantisTwo.GetComponent <MainCharController1>().babyInitialized = true;
				 	GameObject musicy = GameObject.Find("AudioPlay");
				 	musicy.GetComponent <musicScript>().musicRestart = true;
				 	audio.PlayOneShot (theBirthSound);
				 	theBaby.GetComponent <BabyScript>().born = true;
				 	theBaby.GetComponent <BabyScript>().justBorn = true;
				 	GameObject enemySpawner = GameObject.Find ("spawner");
				 	enemySpawner.GetComponent <Spawner>().enemiesEnabled = true;
				 	birthedBaby = true;
				}
			}
		
			else if (mantisTwo.GetComponent <MainCharController1>().canBeControlled == false)
			{
				Vector3 mantisPos = mantisTwo.transform.position;
				
				if (birthedBaby == false)
				{
					theBaby.transform.position = mantisPos;
					theBaby.rigidbody2D.AddForce (babySpawnVelocity);
				 	GameObject theHead = GameObject.Find("head2");
				 	theHead.transform.parent = null;
				 	theHead.AddComponent<Rigidbody2D>();
				 	theHead.rigidbody2D.AddForce(new Vector2(0,500));
				 	theHead.AddComponent<BoxCollider2D>();
				 	mantisOne.GetComponent <MainCharController>().babyInitialized = true;
				 	mantisTwo.GetComponent <MainCharController1>().babyInitialized = true;
				 	GameObject musicy = GameObject.Find("AudioPlay");
				 	musicy.GetComponent <musicScript>().musicRestart = true;
				 	audio.PlayOneShot (theBirthSound);
				 	theBaby.GetComponent <BabyScript>().born = true;
				 	theBaby.GetComponent <BabyScript>().justBorn = true;
				 	GameObject enemySpawner = GameObject.Find ("spawner");
				 	enemySpawner.GetComponent <Spawner>().enemiesEnabled = true;
				 	birthedBaby = true;
				}
			}
		}
	}
}
