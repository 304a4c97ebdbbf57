/*
 * Holds only a sequence name; the raft scene adds it to the BeginDetector prefab.
 */
using UnityEngine;

public class BeginDetectorScript : MonoBehaviour
{
	public string sequenceName;
}
