/*
 * Counts how many child positioners hold each pool object type at a given level. GetAllObject
 * reads the positioner list that OnEnable gathers, so OnEnable must run first.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]

public class CountObjectByType : MonoBehaviour {


	public Dictionary<string,int>[] objName;
	private ObjectPositioner[] positioners;


	public void OnEnable () {
		positioners = this.gameObject.GetComponentsInChildren<ObjectPositioner>();

	}


	public Dictionary<string,int> GetAllObject(int level){

		Dictionary<string,int> objectCounts = new Dictionary<string, int>();





		// Gives enum values 0 to 26 a zero entry, so unused types still appear and the increment
		// below finds its key.
		for(int i=0; 27>i;i++){

			objectCounts.Add(((PoolObjectType)i).ToString(),0);

		}

		for(int i=0; i<positioners.Length;i++){


			objectCounts[positioners[i].objectType[level].ToString()]++;
		}

		return objectCounts;


	}


}
