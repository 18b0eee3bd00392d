/*
 * Lowers the tile during each physics step based on how close the nearer of the two tileCheck
 * objects is to the tile's TileSafePosition child. The drop is 1.5 divided by that distance,
 * measured below the y position recorded in Awake.
 */
using UnityEngine;

public class TileScript : MonoBehaviour 
{
	public GameObject tileCheck1;
	public GameObject tileCheck2;
	public Transform myPositionForFalldown;
	
	public bool strongInfluence;
	public bool weakInfluence;
	public bool changeState;
	
	public float dipSpeed;
	public float dipAmount;
	
	public float initialPosition;
	public float closestPosition;
	
	public Vector3 restingPos;
	
	private void Awake () 
	{
		myPositionForFalldown = gameObject.transform.FindChild ("TileSafePosition");
	
		tileCheck1 = GameObject.Find ("tileCheck1");
		tileCheck2 = GameObject.Find ("tileCheck2");
		
		restingPos = transform.position;
	
		initialPosition = gameObject.transform.position.y;
	}
	
	private void Update ()
	{
	
	}
	
	private void FixedUpdate ()
	{
		PlayerProximityChecker ();
	}
	
	private void PlayerProximityChecker ()
	{
		Vector3 pointPosition = myPositionForFalldown.transform.position;
		float tileCheck1Distance = Vector2.Distance(tileCheck1.transform.position, pointPosition);
		float tileCheck2Distance = Vector2.Distance(tileCheck2.transform.position, pointPosition);
		
		
		if (tileCheck1Distance < tileCheck2Distance)
		{
			dipAmount = Mathf.Abs(1.5f / tileCheck1Distance);
		}
		
		else 
		{
			dipAmount = Mathf.Abs(1.5f / tileCheck2Distance);
		}
		
		// The tile moves only when a check object is within 7 units. At 3 units it sits 0.5 below
		// initialPosition, and just under 7 units it sits about 0.21 below. Farther away it keeps
		// its last position. z is forced to 0.
		if (tileCheck1Distance < 7 || tileCheck2Distance < 7)
		{
			transform.position = new Vector3 (transform.position.x, initialPosition - dipAmount, 0);
		}
	}

}
