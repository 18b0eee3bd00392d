using UnityEngine;
using System.Collections;

public class musicScript : MonoBehaviour 
{
	public bool musicRestart;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (musicRestart)
		{
			// Music stops at once and plays again from the start after 6 s; each request starts
			// its own delay.
			StartCoroutine (MusicPause());
			audio.Stop();
			musicRestart = false;
			
		}
	}
	
	IEnumerator MusicPause ()
	{
		yield return new WaitForSeconds (6f);
		
		audio.Play();
	}

}
