/*
 * Only a static isActive flag, read and written without any instance.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour
{
	public static bool isActive;
}
