/*
 * While active, circles the object around its Awake local position in the horizontal plane at
 * radius 0.5; the angle is Time.time times speed, so at speed 2 a lap takes about 3.14 seconds.
 */
using UnityEngine;

public class FishMovingScript : MonoBehaviour
{
	public bool active;
	public float speed = 2f;
	public float radius = 0.5f;

	Vector3 startPos;

	void Awake()
	{
		startPos = transform.localPosition;
	}

	void Update()
	{
		if (active)
		{
			float angle = Time.time * speed;
			transform.localPosition = startPos + new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * radius;
		}
	}
}
