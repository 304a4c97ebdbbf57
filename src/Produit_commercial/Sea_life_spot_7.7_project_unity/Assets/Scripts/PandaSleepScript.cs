/*
 * Only a static sleep flag, read and written without any instance.
 */
using UnityEngine;

public class PandaSleepScript : MonoBehaviour
{
	public static bool sleep;
}
