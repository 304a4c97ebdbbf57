/*
 * Runs the revive-or-end choice shown after the player is lost. CountDown opens the screen and
 * starts a timer that Update drains into the slider, ending the game when it reaches zero. A
 * rewarded ad pauses the timer; a finished ad revives the player through ContinueChoice, while a
 * skipped or failed one ends the game. ContinueChoice and EndGame both latch choiceMade, so the
 * timer stops for good.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class RaftRevivalManager : MonoBehaviour
{
    private static RaftRevivalManager instance;
    private GameManager gameManager;
    private PlayerManager playerManager;
    private ObstacleManager obstacleManager;
    public GameObject revivalScreen;
    public Slider timeSlider;
    /// <summary>
    /// Seconds the player has to choose. Awake copies it into remainingTime and the slider maximum,
    /// so changes made after Awake have no effect.
    /// </summary>
    public float choiceTime;
    private float remainingTime;
    private bool isCountingDown;
    /// <summary>
    /// Set by both outcomes and never cleared here. A later CountDown shows the screen, but the
    /// timer never ticks again.
    /// </summary>
    private bool choiceMade;

    private RaftRevivalManager()
    {
    }

    private void Awake()
    {
        remainingTime = choiceTime;
        timeSlider.maxValue = remainingTime;
        gameManager = GameManager.GetInstance();
        playerManager = PlayerManager.GetInstance();
        obstacleManager = ObstacleManager.GetInstance();
    }

    private void Update()
    {
        // Nothing ticks before CountDown, while an ad is playing, or once a choice has been made.
        if (!isCountingDown || choiceMade)
            return;
        remainingTime -= Time.deltaTime;
        timeSlider.value = remainingTime;
        if (remainingTime > 0f)
            return;
        // EndGame sets choiceMade, so this branch runs at most once.
        EndGame();
    }

    public void CountDown()
    {
        revivalScreen.SetActive(true);
        isCountingDown = true;
    }

    public void ShowRewardedAd()
    {
        // If no ad is ready, nothing happens and the countdown keeps running.
        if (!Advertisement.IsReady("rewardedVideo"))
            return;

        // Pausing the timer keeps it from ending the game while the ad is showing.
        isCountingDown = false;
        UnityEngine.Analytics.Analytics.CustomEvent("Raft", new Dictionary<string, object> { { "Rewarded video", 1 } });
        ShowOptions showOptions = new ShowOptions();
        showOptions.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", showOptions);
    }

    /// <summary>
    /// Skipped and Failed both end the game; only Finished revives the player.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Skipped:
                EndGame();
                break;
            case ShowResult.Failed:
                EndGame();
                break;
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                ContinueChoice();
                break;
        }
    }

    /// <summary>
    /// The player object is reactivated before ResetPlayerLife and RevivePlayer act on it.
    /// </summary>
    public void ContinueChoice()
    {
        choiceMade = true;
        playerManager.gameObject.SetActive(true);
        revivalScreen.SetActive(false);
        obstacleManager.ResetPlayerLife();
        playerManager.RevivePlayer();
    }

    public void EndGame()
    {
        choiceMade = true;
        revivalScreen.SetActive(false);
        gameManager.EndGame();
    }

    /// <summary>
    /// Lazily finds the component on the active "GameManager" object and caches it.
    /// </summary>
    public static RaftRevivalManager GetInstance()
    {
        if (instance != null)
            return instance;
        instance = GameObject.Find("GameManager").GetComponent<RaftRevivalManager>();
        return instance;
    }
}
