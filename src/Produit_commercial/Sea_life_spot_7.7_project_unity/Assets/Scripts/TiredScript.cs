/*
 * Only switches the assigned panel on; nothing here hides it again.
 */
using UnityEngine;

public class TiredScript : MonoBehaviour
{
	public GameObject panel;

	public void ShowPanel()
	{
		panel.SetActive(true);
	}
}
