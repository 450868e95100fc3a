/*
 * Loops the object through patrolPoints at moveSpeed units per second, starting from the first
 * point.
 */
using UnityEngine;

public class Patrol : MonoBehaviour {

	public Transform[] patrolPoints;
	public float moveSpeed;
	
	private int currentPoint;
	
	void Start () {
		transform.position = patrolPoints[0].position;
		currentPoint = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position == patrolPoints[currentPoint].position){
			currentPoint++;
		}
		// Moving past the last point wraps the index back to 0.
		if(currentPoint >= patrolPoints.Length)
		{
			currentPoint = 0;
		}
		transform.position = Vector3.MoveTowards(transform.position,patrolPoints[currentPoint].position,moveSpeed*Time.deltaTime);
	}
}
