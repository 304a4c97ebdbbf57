/*
 * Activates only the allRooms entry at the given index and records it as currRooms, so allRooms
 * must follow the rooms enum order.
 */
using UnityEngine;

public class SwitchRoomScript : MonoBehaviour
{
	public enum rooms { living, kitchen, bathroom, bedroom, food, dressing, fishing }
	public static rooms currRooms;
	public static bool panelOpen;

	public GameObject[] allRooms;

	void Awake()
	{
		ChangeRoom((int)rooms.living);
	}

	public void ChangeRoom(int room)
	{
		currRooms = (rooms)room;
		for (int i = 0; i < allRooms.Length; i++)
		{
			allRooms[i].SetActive(i == room);
		}
	}
}
