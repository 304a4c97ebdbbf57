/*
 * Shows only the fish at the given index; an index outside the array hides every fish.
 */
using UnityEngine;

public class FishScript : MonoBehaviour
{
	public GameObject[] fishs;

	public void SelectFish(int index)
	{
		for (int i = 0; i < fishs.Length; i++)
		{
			fishs[i].SetActive(i == index);
		}
	}
}
