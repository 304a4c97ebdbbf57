/*
 * Keeps a single Google Play Games object alive across scenes. When GameSettingsScript.google is
 * set, it activates the Play Games platform, signs the user in and reports unlocked achievements.
 * Connect runs the asynchronous sign-in and sets the static isConnected flag on success. A failed
 * sign-in writes acceptConnectGPS = 1, which stops Start from signing in on later launches, while
 * SettingsConnect lets the player retry by hand. valid_achievement is static, does nothing until
 * isConnected is true, and keeps one PlayerPrefs flag per achievement so each is passed to Report
 * only on its first call.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi.SavedGame;

public class GooglePlayServiceScript : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances: the first object to wake sets it and survives scene loads, and any
	/// later copy destroys itself.
	/// </summary>
	static bool exist = false;

	public static bool isConnected;

	GameSettingsScript settings;

	public enum achievements {happy, food, clean, sleep, legendary, level_10, level_20, level_30, level_40}

	void Awake()
	{
		if (!exist) 
		{
			exist = true;
			DontDestroyOnLoad(gameObject);
		}
		else 
			Destroy (gameObject);

		// Runs even on a duplicate being destroyed, since Destroy only takes effect at the end of
		// the frame; it needs a scene object named GameSettings carrying GameSettingsScript.
		settings = GameObject.Find ("GameSettings").GetComponent<GameSettingsScript>();
	}

	// Use this for initialization
	void Start () 
	{
		if(GameSettingsScript.google)
		{
			PlayGamesPlatform.Activate();

			// 0 means no failed sign-in has been recorded; isConnected is static, so a scene that
			// starts again after a successful sign-in does not connect a second time.
			if (PlayerPrefs.GetInt("acceptConnectGPS", 0) == 0 && !isConnected) 
			{
				Connect();
			}
		}
	}

	public void SettingsConnect()
	{
		if (!isConnected) 
		{
			Connect();
		}
	}

	void serviceNotReadyHandler(string error){
		Debug.Log("@@ Service is not ready");
	}
	
	void serviceReadyHandler(){
		Debug.Log("@@ Service is ready");
	}
	
	void updateAchievementSucceeded(string achievementId) {}
	void updateAchievementFailed(string achievementId, string error) {}

	void OnEnable() 
	{
	}

	public void Connect()
	{
		// The callback runs later, once the platform answers, so isConnected is still false right
		// after Connect returns.
		Social.localUser.Authenticate((bool success) => 
		{
			if (success) 
				isConnected = true;
			else
				PlayerPrefs.SetInt("acceptConnectGPS", 1);
		});
	}
		
	public static void valid_achievement(achievements achievement)
	{
		if (isConnected) 
		{
			// Each branch checks its own PlayerPrefs key and writes it before reporting, so a
			// second call for the same achievement, even after a restart, reports nothing.
			if (achievement == achievements.happy && PlayerPrefs.GetInt ("happy_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("happy_ac", 1);
				Report ("ACHIEVEMENT_ID_HAPPY");
			} 
			else if (achievement == achievements.food && PlayerPrefs.GetInt ("food_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("food_ac", 1);
				Report ("ACHIEVEMENT_ID_FOOD");
			} 
			else if (achievement == achievements.clean && PlayerPrefs.GetInt ("clean_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("clean_ac", 1);
				Report ("ACHIEVEMENT_ID_CLEAN");
			} 
			else if (achievement == achievements.sleep && PlayerPrefs.GetInt ("sleep_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("sleep_ac", 1);
				Report ("ACHIEVEMENT_ID_SLEEP");
			} 
			else if (achievement == achievements.legendary && PlayerPrefs.GetInt ("legendary_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("legendary_ac", 1);
				Report ("ACHIEVEMENT_ID_LEGENDARY");
			} 
			else if (achievement == achievements.level_10 && PlayerPrefs.GetInt ("level_10_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("level_10_ac", 1);
				Report ("ACHIEVEMENT_ID_LEVEL_10");
			} 
			else if (achievement == achievements.level_20 && PlayerPrefs.GetInt ("level_20_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("level_20_ac", 1);
				Report ("ACHIEVEMENT_ID_LEVEL_20");
			} 
			else if (achievement == achievements.level_30 && PlayerPrefs.GetInt ("level_30_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("level_30_ac", 1);
				Report ("ACHIEVEMENT_ID_LEVEL_30");
			} 
			else if (achievement == achievements.level_40 && PlayerPrefs.GetInt ("level_40_ac", 0) == 0) 
			{
				PlayerPrefs.SetInt ("level_40_ac", 1);
				Report ("ACHIEVEMENT_ID_LEVEL_40");
			}
		}
	}

	private static void Report(string achievementId)
	{
		// A progress of 100.0 marks the achievement as fully unlocked; the success value given to
		// the callback is not used.
		Social.ReportProgress(achievementId, 100.0,
			(bool success) =>
			{  
			}
		);
	}
}
