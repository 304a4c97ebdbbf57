using UnityEngine;

public class FieldInformation:MonoBehaviour
{
	//Script specifying the characteristic of a field, such as its ID, position number and manager
	//Helps to get the type of field, if it is long or short, also the number of fields that spawned
	//after a special field (Start, pillars, treasure, etc)

	public int ID; //ID of the field 
	public int actualPlace; //A field can have a special place (specified in the special field), otherwise is randomized  .
	private FieldManager fieldManager;

	void Awake ()
	{
		fieldManager = FieldManager.GetInstance();
	}

	//When the field has exited the end provoked by the deactivator a new field is randomized
	private void OnTriggerExit (Collider other)
	{
		if(other.name == "Deactivator")
		{
			fieldManager.ChangeField(gameObject);
		}
	}
}
