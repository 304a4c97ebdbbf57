/*
 * Starts a mini-game only when the panda is awake and mySleep is above 100: the raft game loads
 * the loading_raft scene and fishing switches to the fishing room. Otherwise the tired panel is
 * shown; a mySleep of exactly 100, for example, is refused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class LaunchMiniGamesScript : MonoBehaviour 
{
	public PandaStatsScript pandaStats;
	public TiredScript tired;
	public SwitchRoomScript switchRoom;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void LaunchRaft()
	{
		if(PandaSleepScript.sleep == true)
		{
			tired.ShowPanel();
			return;
		}

		if(pandaStats.mySleep > 100)
		{
			SceneManager.LoadScene("loading_raft");
		}
		else
		{
			tired.ShowPanel();
		}
	}

	public void LaunchFish()
	{
		if(PandaSleepScript.sleep == true)
		{
			tired.ShowPanel();
			return;
		}

		if(pandaStats.mySleep > 100)
		{
			switchRoom.ChangeRoom((int)SwitchRoomScript.rooms.fishing);
		}
		else
		{
			tired.ShowPanel();
		}
	}
}
