/*
 * Sways the camera around its start position and rolls it about z, and the X key reloads the
 * current level. TiltCommand cycles through three random offsets in three legs of tiltTimer
 * seconds each. On each leg it picks a fresh target angle and replaces the spot just left. Update
 * calls Tilt every frame to interpolate between the current pair of spots. When the coroutine
 * finishes, it sets restartTilt, and Update starts the next run.
 */
using UnityEngine;
using System.Collections;

public class cameraScript : MonoBehaviour 
{
	
	Vector3 startPos;
	
	public float tiltRange;
	private float toTilt;
	private float fromTilt;
	
	public float moveRange;
	
	private float startTilt;
	public float tiltTimer;
	
	Vector3 toSpot;
	Vector3 fromSpot;
	
	Vector3 tiltSpot1;
	Vector3 tiltSpot2;
	Vector3 tiltSpot3;
	
	private int cameraAction = 1;
	bool restartTilt = true;
	
	void Start () 
	{
		
		startPos = transform.position;
		
		tiltSpot1 = AssignNewSpot ();
		tiltSpot2 = AssignNewSpot ();
		tiltSpot3 = AssignNewSpot ();
			
	}
	
	void Update () 
	{
	    if (Input.GetKeyDown ("x"))
        {
            Application.LoadLevel (Application.loadedLevel);
        }
        
        
		if (cameraAction == 1)
		{
			if (restartTilt == true)
			{
				StopAllCoroutines ();
				StartCoroutine (TiltCommand ());
				restartTilt = false;
				
			}
			
			Tilt (fromSpot, toSpot);
			
		}
	}
	
	private IEnumerator TiltCommand ()
	{
		startTilt = Time.time;
		fromTilt = toTilt;
		toTilt = Random.Range (-tiltRange, tiltRange);
		
		fromSpot = tiltSpot1;
		toSpot = tiltSpot2;
		tiltSpot3 = AssignNewSpot ();
		
		yield return new WaitForSeconds(tiltTimer);
		
		startTilt = Time.time;
		fromTilt = toTilt;
		toTilt = Random.Range (-tiltRange, tiltRange);
		
		fromSpot = tiltSpot2;
		toSpot = tiltSpot3;
		tiltSpot1 = AssignNewSpot ();
		
		yield return new WaitForSeconds(tiltTimer);
		
		startTilt = Time.time;
		fromTilt = toTilt;
		toTilt = Random.Range (-tiltRange, tiltRange);
		
		fromSpot = tiltSpot3;
		toSpot = tiltSpot1;
		tiltSpot2 = AssignNewSpot ();
		
		yield return new WaitForSeconds(tiltTimer);
		restartTilt = true;
	}
	
	private void Tilt (Vector3 aSpot, Vector3 bSpot)
	{
		// tiltProgress climbs from 0 toward 1 over one leg. With tiltTimer 2 and 1 second elapsed,
		// it is 0.5, so the camera is halfway in both angle and position.
		float tiltProgress = (Time.time - startTilt)/tiltTimer;
		Vector3 fromPosition = aSpot + startPos;
		Vector3 toPosition = bSpot + startPos;
		
		float tilt = Mathf.Lerp(fromTilt, toTilt, tiltProgress);
		
		transform.rotation = Quaternion.Euler (0, 0, tilt);
		transform.position = Vector3.Slerp(fromPosition, toPosition, tiltProgress);
	}
	
	private Vector3 AssignNewSpot ()
	{
		float xspot = Random.Range (-moveRange, moveRange); 
		// Vertical sway is a quarter of horizontal sway: with moveRange 4, x falls in [-4,4] and y
		// in [-1,1]. Tilt adds the z of -10 to startPos.
		float yspot = Random.Range (-moveRange/4, moveRange/4);
		
		return new Vector3 (xspot, yspot, -10);
		
	}
	
	public void ChangeTilt(float tilt, float timer, float move)
	{
		float tiltVel = 0;
		
		tiltRange = Mathf.SmoothDamp (tiltRange, tilt, ref tiltVel, .1f);
		tiltTimer = Mathf.SmoothDamp (tiltTimer, timer, ref tiltVel, .1f);
		moveRange = Mathf.SmoothDamp (moveRange, move, ref tiltVel, .1f);
	}
}
