/*
 * Drifts an object around a roughly circular path. Each physics step moves it by maxVelocity,
 * scaled per axis by a direction vector that turns one degree per step.
 */
using UnityEngine;

public class MovingBg : MonoBehaviour {
	
	public Vector3 maxVelocity;
	private float angleIncrementRate = 1;
	
	private Vector3 velocity;
	private Vector3 direction;
	private float angle;
	private int ccw;
	
	void Start () 
	{
		// Random.Range with int arguments excludes the upper bound, so it returns 0 or 1, and 0
		// becomes -1, giving an even chance of either turning direction.
		angle = 0; ccw = Random.Range(0,2);  if(ccw == 0) ccw = -1;
	}
	
	void FixedUpdate () 
	{
		// Direction starts as zero, so the first step does not move the object, and each later
		// step uses the direction set in the step before.
		velocity.x = maxVelocity.x * direction.x;
		velocity.y = maxVelocity.y * direction.y;
		
		Vector3 newPos = gameObject.transform.position; 
		newPos.x += velocity.x*Time.fixedDeltaTime;
		newPos.y += velocity.y*Time.fixedDeltaTime;
		
		gameObject.transform.position = newPos;
		
		Vector3 newDirection = Quaternion.AngleAxis(angle, Vector3.forward)*Vector3.right;
		direction = newDirection;
		
		angle += ccw*angleIncrementRate;
	}
}
