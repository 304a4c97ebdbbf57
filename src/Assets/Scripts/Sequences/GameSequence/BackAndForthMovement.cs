/*
 * Moves the object from pointA to pointB and back, easing at both ends, with each leg taking
 * movementTime seconds.
 */
using UnityEngine;

public class BackAndForthMovement : MonoBehaviour {
	public float movementTime;
	[HideInInspector]
	public Vector3 pointA;
	[HideInInspector]
	public Vector3 pointB;
	
	void Update () {
		transform.position = Vector3.Lerp (pointA, pointB, Mathf.SmoothStep(0.0f,1.0f, Mathf.PingPong(Time.time / movementTime, 1.0f)));
	}
}
