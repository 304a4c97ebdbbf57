/*
 * Only a static isOpen flag, read and written without any instance.
 */
using UnityEngine;

public class PanelManagerScript : MonoBehaviour
{
	public static bool isOpen;
}
