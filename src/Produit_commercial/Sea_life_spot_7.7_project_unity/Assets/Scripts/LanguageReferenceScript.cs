/*
 * On Awake, fills this object's Text label with LanguageScript's string for reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageReferenceScript : MonoBehaviour 
{
	public int reference;

	Text label;

	void Awake () 
	{
		label = GetComponent<Text>();
		label.text = LanguageScript.get_string(reference);
	}
}
