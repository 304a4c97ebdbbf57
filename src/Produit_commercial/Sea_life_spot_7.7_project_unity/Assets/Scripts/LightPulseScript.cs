/*
 * Defines a component class that holds no fields or methods.
 */
using UnityEngine;

public class LightPulseScript : MonoBehaviour 
{

	
}
