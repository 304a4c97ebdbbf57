/*
 * Four stats kept in PlayerPrefs under their property names. They read as 10000 when unset and are
 * clamped to 0..10000 on write, so setting myFood to -5 saves 0.
 */
using UnityEngine;

public class PandaStatsScript : MonoBehaviour
{
	public int mySleep
	{
		get { return Get("mySleep"); }
		set { Set("mySleep", value); }
	}

	public int myFood
	{
		get { return Get("myFood"); }
		set { Set("myFood", value); }
	}

	public int myClean
	{
		get { return Get("myClean"); }
		set { Set("myClean", value); }
	}

	public int myMood
	{
		get { return Get("myMood"); }
		set { Set("myMood", value); }
	}

	int Get(string key)
	{
		return PlayerPrefs.GetInt(key, 10000);
	}

	void Set(string key, int value)
	{
		PlayerPrefs.SetInt(key, Mathf.Clamp(value, 0, 10000));
	}
}
