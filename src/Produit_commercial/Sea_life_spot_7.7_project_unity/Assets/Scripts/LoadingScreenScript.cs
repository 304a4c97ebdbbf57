/*
 * Loads the scene named by name_scene asynchronously from Start, and each frame Update copies the
 * operation's progress into the loading slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreenScript : MonoBehaviour 
{
	public Slider loading;
	public string name_scene;
	AsyncOperation async;
	float new_value;
	

	// Use this for initialization
	void Awake () 
	{
		
	}

	void Update()
	{
		loading.value = async.progress;
	}

	IEnumerator Start()
	{
		async = SceneManager.LoadSceneAsync(name_scene);
		yield return async;
	}
}
