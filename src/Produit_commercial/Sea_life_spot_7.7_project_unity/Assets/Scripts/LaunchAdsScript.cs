/*
 * Lets the player earn diamonds by watching a Unity Ads rewarded video. In the bedroom, a press
 * and a release that both raycast onto the object named freediamond on layer 10 open the offer
 * panel. ShowRewardedAd closes the panel and plays the video, and HandleShowResult grants 2
 * diamonds only when the video was watched to the end. While PanelManagerScript.isOpen is set,
 * Update reads no touches at all.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;

public class LaunchAdsScript : MonoBehaviour 
{
	public GameObject panel;
	public MoneyScript money;
	public SwitchRoomScript switchRoom;
	GameSettingsScript settings;

	public ParticleSystem diamondParticles;

	bool validTouch = false;
	float times;

	void Awake()
	{
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}

	// Use this for initialization
	void Start () 
	{
		times = Time.realtimeSinceStartup + 60;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PanelManagerScript.isOpen == true)
		{
			return;
		}

		// Touches count only in the bedroom, and only while SwitchRoomScript reports no panel
		// open.
		if(SwitchRoomScript.currRooms == SwitchRoomScript.rooms.bedroom)
		{
			if(Input.GetButtonDown ("Fire1") == true && SwitchRoomScript.panelOpen == false)
			{
				StartTouch ();
			}

			// validTouch ties the release to a press that began on freediamond, so dragging onto
			// it from elsewhere does not open the panel; it is cleared after each such release.
			if(Input.GetButtonUp ("Fire1") == true && SwitchRoomScript.panelOpen == false && validTouch == true)
			{
				DownTouch ();
				validTouch = false;
			}
		}
	}

	public void ShowMiniGames()
	{
		// While the tutorial runs, the panel cannot open.
		if(TutorialScript.isActive)
		{
			return;
		}

		Analytics.CustomEvent("Ads", new System.Collections.Generic.Dictionary<string, object>
			{
				{ "Show panel", 1}
			});

		panel.SetActive(true);
		money.MarketPos();
		PanelManagerScript.isOpen = true;
	}

	public void HideMiniGames()
	{
		panel.SetActive(false);
		money.NormalPos();
		PanelManagerScript.isOpen = false;
	}

	public void HideOnlyPanel()
	{
		panel.SetActive(false);
		PanelManagerScript.isOpen = false;
	}

	public void ShowRewardedAd()
	{
		// When no video is ready, the call does nothing and the panel stays open.
		if (Advertisement.IsReady("rewardedVideo")) 
		{
			Analytics.CustomEvent("Ads", new System.Collections.Generic.Dictionary<string, object>
				{
					{ "Launch rewarded", 1}
				});

			// Closing first restores the money position and clears isOpen before the video covers
			// the screen.
			HideMiniGames();

			// Show returns at once; the outcome arrives later through HandleShowResult.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	public void ShowAds()
	{
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			diamondParticles.Play();
			// Skipped or failed videos give nothing.
			settings.MyDiamond+=2;
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	public void StartTouch()
	{	
		RaycastHit hit = new RaycastHit ();
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		// The mask 1 << 10 restricts the ray to layer 10, up to 1000 units from the camera.
		if (Physics.Raycast (ray, out hit, 1000, 1 << 10)) 
		{
			if(hit.transform.name == "freediamond") 
			{
				validTouch = true;
			}
		}
	}

	public void DownTouch()
	{	
		RaycastHit hit = new RaycastHit ();
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (ray, out hit, 1000, 1 << 10)) 
		{
			if(hit.transform.name == "freediamond")
			{
				ShowMiniGames();
			}
		}
	}
}
