using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]

public class CountObjectByType : MonoBehaviour {


	public Dictionary<string,int>[] objName;
	private ObjectPositioner[] t;


	public void OnEnable () {
		t = this.gameObject.GetComponentsInChildren<ObjectPositioner>();

	}


	public Dictionary<string,int> GetAllObject(int level){

		Dictionary<string,int> dicty = new Dictionary<string, int>();





		for(int i=0; 27>i;i++){

			dicty.Add(((PoolObjectType)i).ToString(),0);

		}

		for(int i=0; i<t.Length;i++){


			dicty[t[i].objectType[level].ToString()]++;
		}

		return dicty;


	}


}
