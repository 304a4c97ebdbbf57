/*
 * Spins the object about world up at 200 degrees per second, and on each enable sets the
 * rotation's y component to zero.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	private Transform ownTransform;
	
	void Awake () {
		ownTransform=transform;
	}
	
	void Update () {
		transform.Rotate(Vector3.up, 200 * Time.deltaTime);
	}

	void OnEnable ()
	{
		transform.rotation=new Quaternion(ownTransform.rotation.x, 0, ownTransform.rotation.z, ownTransform.rotation.w);
	}	
}
