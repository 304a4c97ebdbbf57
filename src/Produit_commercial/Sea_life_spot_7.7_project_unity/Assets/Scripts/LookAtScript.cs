/*
 * Turns the object to face cam_transform while active, and eases it back to the local rotation
 * captured in Start when inactive. Both moves run in LateUpdate and step a damping-scaled fraction
 * of the way each frame. idle_pos must be called to stop tracking, so that the return starts from
 * the current rotation.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour 
{
	public float damping;
	public bool active = false;
	public Vector3 target;
	public Transform cam_transform;

	Quaternion default_pos;
	Quaternion lastRotation;
	Quaternion lastRestore;

	// Use this for initialization
	void Awake () 
	{
		
	}

	// Use this for initialization
	void Start () 
	{
		default_pos = transform.localRotation;
		target = cam_transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


	void LateUpdate() 
	{
		if (active)
		{
			target = cam_transform.position;

			Quaternion newRotation = Quaternion.LookRotation(target - transform.position); 
			// Slerp starts from the stored lastRotation; with damping 5 at 60 frames per second it
			// covers about 8% of the remaining angle each frame.
			transform.rotation = Quaternion.Slerp(lastRotation, newRotation, Time.deltaTime * damping);
			lastRotation = transform.rotation;
		}
		else if( transform.localRotation != default_pos)
		{
			transform.localRotation = Quaternion.Slerp(lastRestore, default_pos, Time.deltaTime * damping);
			lastRestore = transform.localRotation;
		}
	}

	public void idle_pos()
	{
		active = false;
		lastRestore = transform.localRotation;
	}

	public void reset()
	{
		target = cam_transform.position;
	}
}
