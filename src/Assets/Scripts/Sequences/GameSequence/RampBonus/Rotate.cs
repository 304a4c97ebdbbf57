using UnityEngine;

public class Rotate : MonoBehaviour {

	private Transform ownTrasnform;
	
	void Awake () {
		ownTrasnform=transform;
	}
	
	void Update () {
		transform.Rotate(Vector3.up, 200 * Time.deltaTime);
	}

	void OnEnable ()
	{
		transform.rotation=new Quaternion(ownTrasnform.rotation.x, 0, ownTrasnform.rotation.z, ownTrasnform.rotation.w);
	}	
}
