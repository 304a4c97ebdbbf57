/*
 * Recycles a pool of fields along z: the retired field is switched off, and a random inactive one
 * is moved fieldLength past the frontmost active field. GetInstance caches the component found on
 * GameManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class FieldManager : MonoBehaviour
{
	private static FieldManager instance;
	public GameObject[] fields;
	public float fieldLength;

	//The field left behind goes away and a random free one is placed after the farthest active field
	public void ChangeField (GameObject field)
	{
		// Switched off first, so its own z is left out of farthest.
		field.SetActive(false);
		List<GameObject> freeFields = new List<GameObject>();
		float farthest = float.MinValue;
		foreach(GameObject other in fields)
		{
			if(other.activeSelf)
			{
				farthest = Mathf.Max(farthest, other.transform.position.z);
			}
			else if(other != field)
			{
				freeFields.Add(other);
			}
		}
		// Needs at least one inactive field besides the retired one. Integer Random.Range excludes
		// its upper bound, so any index in the list can be picked.
		GameObject next = freeFields[Random.Range(0, freeFields.Count)];
		next.transform.position = new Vector3(next.transform.position.x, next.transform.position.y, farthest + fieldLength);
		next.SetActive(true);
	}

	public static FieldManager GetInstance ()
	{
		if(instance == null)
		{
			instance = GameObject.Find("GameManager").GetComponent<FieldManager>();
		}
		return instance;
	}
}
