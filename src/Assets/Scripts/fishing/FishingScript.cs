/*
 * Runs a fishing minigame: a click on the water casts the plug, and after half a second a reel
 * phase begins in which the player holds and releases a button to keep a slider inside a target
 * band. Update drives the slider, the defeat counter and the random-timer coroutines, while
 * HitFish, WinFish and LostFish end each round and HideNewElement resets the shared round flags.
 * Caught fish are tallied by rarity index in allFishs, then priced in ShowBucket and turned into
 * experience or gold by ReleaseFishs or SellFishs. Panel visibility and plugIn gate which input is
 * accepted.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class FishingScript : MonoBehaviour
{
    public Transform plug;
    public Transform[] posRob;
    public MoneyScript moneyScript;
    public LineRenderer line;
    public ParticleSystem particleCatch;
    public Animator robAnim;

    public Transform cam;
    public Transform posCamRob;
    public GameObject myFish;
    public TextMesh textMesh;
    public float damping = 1;
    public Color[] color;
    public MeshRenderer circleMaterial;
    public GameObject PanelCatchFish;
    public GameObject PanelHelp;
    public GameObject[] childRarity;
    public Animator[] icon_fishAnim;
    public FishScript fishScript;
    public GameObject panelBucket;
    public Text bu_nbrFish;
    public Text bu_expWin;
    public Text bu_goldWin;
    public ExperienceScript experienceScript;

    public Text fi_txtVictory;
    public Text fi_txtTemps;
    public ParticleSystem particlesCatch;

    public PandaAnimationScript pandaAnim;
    public PandaStatsScript pandaStats;
    public TiredScript tiredScript;

    public GameObject buttonBucket;
    public GameObject buttonFish;
    public Slider sliderFishingRod;
    public Slider sliderfishLife;
    public float speedSlider;
    float animationTime = 0f;
    public bool wheelDown = false;
    public Animator animFishButton;
    public FishMovingScript fishMoving;
    /// <summary>
    /// Counts seconds-apart moments with the reel slider pinned at 0 or 1; the third one loses the
    /// fish.
    /// </summary>
    public int countDefeat;
    private float timeCountDefeat;
    public Animator textBucketAnim;
    public Transform pandaHand;
    public Transform fishingRod;
    public ParticleSystem goldParticles;
    public ParticleSystem expParticles;
    public Animator handAnim;
    GameObject handGo;
    float gameStartTime;
    bool tutorial;

    /// <summary>
    /// Slider value at the last press or release, used as the start point of the current lerp.
    /// </summary>
    float savPosSlider = 0.7f;
    private bool canHitFish = true;
    private bool canJump = true;
    private bool randomSpeed = true;
    public SwitchRoomScript switchRoom;
    public Animator bucket;
    /// <summary>
    /// Idle seconds before the tutorial hand appears; raised from 3 to 8 after the first catch.
    /// </summary>
    private int timeToWait = 3;
    private Vector3 posCamDef;
    private bool zoom;
    /// <summary>
    /// True from a successful cast until the round is won, lost or left; blocks new casts and the
    /// bucket.
    /// </summary>
    private bool plugIn = false;
    private Vector3 saveCamSlerp;
    private bool gameStart;
    private int nbrFish;
    /// <summary>
    /// True only during the reel phase, between FishEatPlug and a win or loss; Update skips all
    /// reel logic otherwise.
    /// </summary>
    private bool canCatch;
    private bool playerCatch;
    /// <summary>
    /// Bucket price computed by ShowBucket; ReleaseFishs and SellFishs read it rather than
    /// recomputing.
    /// </summary>
    private int valueFishs;
    private GameSettingsScript settings;
    private float timeStart;
    private float timeToCatch;
    private int lastFishWin;
    private SoundsScript sounds;

    /// <summary>
    /// Catch counts per rarity index 0 to 4, as returned by DefineFishWin.
    /// </summary>
    public int[] allFishs;

    void Awake()
    {
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();

        posCamDef = new Vector3(90, 2.13f, -10.77f);
        allFishs = new int[5];

        handGo = handAnim.gameObject;

        // The tutorial hints stay on until the player first releases or sells a bucket, which
        // stores 1 under this key.
        if (PlayerPrefs.GetInt("tutorialFish", 0) == 0) {
            tutorial = true;
        }
        else {
            tutorial = false;
        }

        sounds = SoundsScript.GetInstance();
    }

    void OnEnable()
    {   
        moneyScript.HiddenPos();

        // While the panda sleeps the rod is not moved to its hand and the help panel is not shown.
        if (PandaSleepScript.sleep) { return; }
        pandaAnim.StopRandomAnim();
        pandaAnim.PlayAnimation(PandaAnimationScript.animations.idle_peche, 0.3f, false);

        fishingRod.parent = pandaHand;
        fishingRod.localPosition = new Vector3(0.03f, 0.045f, -0.08f);
        fishingRod.localEulerAngles = new Vector3(53.26f, 298.4f, 285.9f);

        // The help panel opens on its own only the first time, since the key is set before showing
        // it.
        if (PlayerPrefs.GetInt("fishtuto", 0) == 0) {
            PlayerPrefs.SetInt("fishtuto", 1);
            ShowHelp();
        }
    }

    void Start()
    {
        gameStartTime = Time.realtimeSinceStartup;
    }

    public void OnDisable()
    {
        gameStart = false;
        nbrFish = 0;
        // Clears the per-session catch tallies so a fresh entry starts with an empty bucket.
        for (int i = 0; i < allFishs.Length; i++) allFishs[i] = 0;
        pandaAnim.StopLoop(PandaAnimationScript.animations.fish_tir);
    }

    void Update()
    {
        if (!PandaSleepScript.sleep)
        {
            // touche escape
            if (Input.GetKeyDown(KeyCode.Escape)) {
                LeaveGame();
            }

            if (Input.GetButtonDown("Fire1"))
            {
                // Clicks cast only when no result or bucket panel is open and the plug is not
                // already in the water.
                if (!PanelCatchFish.activeInHierarchy && !panelBucket.activeInHierarchy && !plugIn) {
                    LaunchRod();
                }
            }
            if (tutorial)
            {
                // Before a cast, the hand hint shows after timeToWait seconds without a cast;
                // during the reel it shows after one second without a button press, as
                // ButtonFishDown resets the timer.
                if (!plugIn && (Time.realtimeSinceStartup - gameStartTime) > timeToWait && !PanelCatchFish.activeInHierarchy)
                {
                    handGo.SetActive(true);
                    handAnim.Play("fish_tutorial_hand");
                }
                if (plugIn && buttonFish.activeInHierarchy && !playerCatch && (Time.realtimeSinceStartup - gameStartTime) > 1)
                {
                    handGo.SetActive(true);
                    handAnim.Play("fish_tutorial_button");
                }
            }

            if (canCatch)
            {
                // animationTime restarts at 0 on every press or release, so the slider eases from
                // savPosSlider: held, it rises toward 1 at speedSlider per second; released, it
                // falls toward 0 at 1 per second. Example: released at 0.6, half a second later it
                // reads Lerp(0.6, 0, 0.5) = 0.3.
                if (wheelDown)
                {
                    animationTime += Time.deltaTime * speedSlider;
                    sliderFishingRod.value = Mathf.Lerp(savPosSlider, 1f, animationTime);
                }
                else
                {
                    animationTime += Time.deltaTime * 1f;
                    sliderFishingRod.value = Mathf.Lerp(savPosSlider, 0f, animationTime);
                }

                // Defeats are not counted while the tutorial hand is visible, and the 1.5 second
                // timestamp limits the count to one per pinned stretch of that length.
                if (!handGo.activeInHierarchy)
                {
                    if (sliderFishingRod.value == 1 || sliderFishingRod.value == 0)
                    {
                        if (timeCountDefeat < Time.realtimeSinceStartup)
                        {
                            timeCountDefeat = Time.realtimeSinceStartup + 1.5f;
                            countDefeat++;
                        }
                    }
                }

                if (countDefeat >= 3)
                {
                    canCatch = false;
                    StartCoroutine("LostFish");
                }

                // Being in the 0.45 to 0.7 band starts a hit; canHitFish stays false for its
                // one-second wait, so at most one hit runs at a time.
                if (canHitFish && sliderFishingRod.value >= 0.45f && sliderFishingRod.value <= 0.7f)
                {
                    StartCoroutine("HitFish");
                }

                // Each coroutine clears its own flag before waiting, so only one jump timer and
                // one speed timer exist at once.
                if (canJump) {
                    StartCoroutine("RandomJump");
                }

                if (randomSpeed) {
                    StartCoroutine("RandomSpeedSlider");
                }
            }
        }

        // Slerp from the last frame's position with a small t gives an eased approach toward the
        // zoom or default camera point; when neither zoom nor gameStart is set, the camera is left
        // where it is.
        if (zoom)
        {
            cam.transform.position = Vector3.Slerp(saveCamSlerp, posCamRob.position, Time.deltaTime * damping);
            saveCamSlerp = cam.transform.position;
        }
        else if(gameStart) {
            cam.transform.position = Vector3.Slerp(saveCamSlerp, posCamDef, Time.deltaTime * damping);
            saveCamSlerp = cam.transform.position;
        }
    }

    /// <summary>
    /// Picks a new rise speed after one to two seconds; it only affects the slider while the button
    /// is held.
    /// </summary>
    IEnumerator RandomSpeedSlider() {
        randomSpeed = false;
        yield return new WaitForSeconds(Random.Range(1f, 2f));
        randomSpeed = true;
        speedSlider = Random.Range(0.05f, 1.1f);
    }

    IEnumerator RandomJump() {
        canJump = false;
        yield return new WaitForSeconds(Random.Range(2f, 6f));
        canJump = true;
        robAnim.Play("plug_jump");
        sounds.PlaySound(65, 0.2f);
    }

    void LateUpdate()
    {
        // Run after all Update movement, so the line's two ends follow the rod tip and the plug
        // each frame.
        line.SetPosition(0, posRob[0].position);
        line.SetPosition(1, posRob[1].position);
    }
    
    /// <summary>
    /// Damage is applied after the one-second wait even if the slider has since left the band. With
    /// life starting at 1 and an average loss of 0.07, about 14 hits win the fish.
    /// </summary>
    IEnumerator HitFish() {
        canHitFish = false;
        yield return new WaitForSeconds(1f);
        canHitFish = true;
        sliderfishLife.value -= Random.Range(0.02f, 0.12f);
        // The canCatch check keeps a hit finishing after a loss or earlier win from starting a
        // second WinFish.
        if (canCatch && sliderfishLife.value <= 0.05f)
        {
            canCatch = false;
            StartCoroutine("WinFish");
        }
    }

    void PlayerTryCatch()
    {
        StopCoroutine("PlugMove");
        if (myFish.activeInHierarchy) return;
        if (!canCatch) {
            StopCoroutine("FishEatPlug");
            StopCoroutine("LostFish");
            StartCoroutine("LostFish");
        } else {
            canCatch = false;
            StartCoroutine("WinFish");
        }
    }

    void DefineText()
    {
        timeToCatch = Time.realtimeSinceStartup - timeStart;

        if (timeToCatch < 10f) {            
            fi_txtVictory.text = "Incroyable !";
        }
        else if(timeToCatch < 12f) {
            fi_txtVictory.text = "Parfait !";
        }
        else if (timeToCatch < 15f) {
            fi_txtVictory.text = "Bien";
        }
        else {
            fi_txtVictory.text = "Lent..";            
        }
        fi_txtTemps.text = "Attrapé en " + timeToCatch.ToString("F2") + "secondes.";
    }

    public void LaunchRod()
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        saveCamSlerp = cam.transform.position;
        gameStart = true;
        playerCatch = false;
        circleMaterial.gameObject.SetActive(true);

        // The ray is tested only against layer 11 within 200 units; a miss leaves the plug where
        // it was.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, 200f, 1 << 11))
        {
            // Refuses the cast when the sleep stat would drop below 100 after paying the cast cost
            // of 238.
            if (!plugIn && pandaStats.mySleep - 238 < 100)
            {
                tiredScript.ShowPanel();

                gameStart = false;
                circleMaterial.gameObject.SetActive(false);
                return;
            }

            pandaStats.mySleep -= 238;
            pandaStats.myFood -= 260;
            pandaStats.myClean -= 200;
            sounds.PlaySound(44, 1f);
            plug.transform.position = hit.point;

            if (!line.gameObject.activeInHierarchy) line.gameObject.SetActive(true);
            if (!plug.gameObject.activeInHierarchy) plug.gameObject.SetActive(true);
            plugIn = true;
            // Resetting the timer delays the tutorial button hint by one second after the cast.
            gameStartTime = Time.realtimeSinceStartup;
            handGo.SetActive(false);
            pandaAnim.PlayAnimation(PandaAnimationScript.animations.fish_launch, 0.3f, false);
            StartCoroutine("FishEatPlug");
        }
    }

    IEnumerator FishEatPlug()
    {
        circleMaterial.material.color = color[0];
        // Both bounds are 0.5, so the bite always comes half a second after the cast.
        yield return new WaitForSeconds(Random.Range(0.5f, 0.5f));
        particleCatch.Play();
        robAnim.Play("plug_catch");
        circleMaterial.material.color = color[1];
        // Opens the reel phase: timeStart marks its start, and the reel UI and fish movement are
        // switched on.
        canCatch = true;
        timeStart = Time.realtimeSinceStartup;
        sliderFishingRod.gameObject.SetActive(true);
        buttonFish.SetActive(true);
        sliderfishLife.gameObject.SetActive(true);
        buttonBucket.SetActive(false);
        fishMoving.active = true;
        particlesCatch.Play();

    }

    public void ButtonFishDown()
    {
        animationTime = 0f;
        wheelDown = true;
        // Saving the current value lets the slider continue smoothly instead of jumping back to
        // the old lerp origin.
        savPosSlider = sliderFishingRod.value;
        animFishButton.SetBool("active", true);
        pandaAnim.PlayLoop(PandaAnimationScript.animations.fish_tir);
        handGo.SetActive(false);
        gameStartTime = Time.realtimeSinceStartup;

        sounds.PlayLong(11);
    }

    public void ButtonFishUp()
    {
        animationTime = 0f;
        wheelDown = false;
        savPosSlider = sliderFishingRod.value;
        animFishButton.SetBool("active", false);
        pandaAnim.StopLoop(PandaAnimationScript.animations.fish_tir);

        sounds.StopLong(11);
    }

    IEnumerator WinFish()
    {
        // The rarity index is drawn first, because the tally, the shown fish model and the result
        // icon all use it.
        lastFishWin = DefineFishWin();

        HideNewElement();
        allFishs[lastFishWin]++;
        fishScript.SelectFish(lastFishWin);
        myFish.SetActive(true);
        zoom = true;
        circleMaterial.gameObject.SetActive(false);
        playerCatch = true;
        timeToWait = 8;
        pandaAnim.StopLoop(PandaAnimationScript.animations.fish_tir);
        yield return new WaitForSeconds(0.4f);
        // WaitForSeconds uses scaled time, so at timeScale 0.2 the following 0.6 second wait lasts
        // about 3 real seconds of slow motion.
        Time.timeScale = 0.2f;

        sounds.PlaySound(80, 0.6f);
        sounds.PlaySound(82, 0.6f);

        yield return new WaitForSeconds(0.6f);

        HideAllRarity();
        childRarity[lastFishWin].SetActive(true);
        icon_fishAnim[lastFishWin].Play("idle_icon_fish");
        PanelCatchFish.SetActive(true);
        zoom = false;
        myFish.SetActive(false);
        line.gameObject.SetActive(false);
        plug.gameObject.SetActive(false);
        plugIn = false;
        gameStartTime = Time.realtimeSinceStartup;
        // Normal speed is restored before the coroutine ends, with the result panel already open.
        Time.timeScale = 1f;
        myFish.SetActive(false);
        
    }


    void HideAllRarity()
    {
        foreach (GameObject child in childRarity) child.SetActive(false);
    }

    /// <summary>
    /// Maps a roll from 0 to 9999 onto rarity: index 4 is 1%, 3 is 5%, 2 is 14%, 1 is 30% and 0 is
    /// 50%. Example: a roll of 1500 is not below 600 but is below 2000, giving 2.
    /// </summary>
    int DefineFishWin()
    {
        int rng = Random.Range(0, 10000);

        if (rng < 100) {
            return 4;
        }
        else if (rng < 600) {
            return 3;
        }
        else if (rng < 2000) {
            return 2;
        }
        else if (rng < 5000) {
            return 1;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// Shows the third circle color for 1.5 seconds before the defeat animation and the reset,
    /// leaving the tallies unchanged.
    /// </summary>
    IEnumerator LostFish()
    {
        circleMaterial.material.color = color[2];
        yield return new WaitForSeconds(1.5f);
        pandaAnim.PlayAnimation(PandaAnimationScript.animations.fish_defeat, 0.3f, false);
        pandaAnim.StopLoop(PandaAnimationScript.animations.fish_tir);
        HideNewElement();
        myFish.SetActive(false);
        line.gameObject.SetActive(false);
        plug.gameObject.SetActive(false);
        plugIn = false;
        gameStartTime = Time.realtimeSinceStartup;
        myFish.SetActive(false);
        
        
    }

    /// <summary>
    /// The count rises at once, while the bucket text is refreshed a second later by
    /// LateIncreaseFish as the icon plays its bucket animation.
    /// </summary>
    public void CloseCatchFish()
    {
        nbrFish++;
        Invoke("LateIncreaseFish", 1f);
        pandaAnim.PlayAnimation(PandaAnimationScript.animations.fish_victory, 0.3f, false);
        PanelCatchFish.SetActive(false);
        icon_fishAnim[lastFishWin].Play("fish_to_bucket");
    }

    void LateIncreaseFish()
    {
        textBucketAnim.Play("Pop_bucket_text");
        if (textMesh) textMesh.text = string.Empty + nbrFish;
    }

    public void ShowBucket()
    {
        // Blocked during a round, while the result panel or help is open.
        if (plugIn || PanelCatchFish.activeInHierarchy || PanelHelp.activeInHierarchy) return;
        // Each rarity index has a fixed price: 2, 4, 8, 15 and 60. Example: three index-0 fish and
        // one index-4 fish give 6 + 60 = 66 gold and 132 experience, or 132 gold and 264
        // experience when double_gold is set.
        valueFishs = (allFishs[0] * 2) + (allFishs[1] * 4) + (allFishs[2] * 8) + (allFishs[3] * 15) + (allFishs[4] * 60);
        if (ObscuredPrefs.GetInt("double_gold", 0) == 1) valueFishs *= 2;
        bu_nbrFish.text = string.Empty + nbrFish;
        bu_expWin.text = "x" + (valueFishs * 2);
        bu_goldWin.text = "x" + valueFishs;
        panelBucket.SetActive(true);
        moneyScript.MarketPos();
    }

    public void HideBucket()
    {
        moneyScript.HiddenPos();
        panelBucket.SetActive(false);
    }

    public void ShowHelp()
    {
        PanelHelp.SetActive(true);
    }

    public void HideHelp()
    {
        PanelHelp.SetActive(false);
    }

    public void ReleaseFishs()
    {
        // An empty bucket grants nothing and leaves the tutorial flag unchanged.
        if (valueFishs == 0) return;

        string eventCat = "Fish";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Release", nbrFish);
        Analytics.CustomEvent(eventCat, eventData);

        PlayerPrefs.SetInt("tutorialFish", 1);
        tutorial = false;
        // Releasing grants experience at twice the bucket price, plus 800 mood per fish.
        experienceScript.AddExperience(valueFishs * 2);
        pandaStats.myMood += (nbrFish * 800);
        EraseFishs();
        HideBucket();        
        expParticles.Play();
    }

    public void SellFishs()
    {
        if (valueFishs == 0) return;

        PlayerPrefs.SetInt("tutorialFish", 1);
        tutorial = false;
        
        string eventCat = "Fish";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("Sell", nbrFish);
        Analytics.CustomEvent(eventCat, eventData);

        // Selling grants gold equal to the bucket price, plus the same 800 mood per fish as a
        // release.
        settings.MyGold += valueFishs;
        pandaStats.myMood += (nbrFish * 800);
        EraseFishs();
        HideBucket();        
        goldParticles.Play();
    }

    void EraseFishs()
    {
        nbrFish = 0;
        for (int i = 0; i < allFishs.Length; i++) allFishs[i] = 0;
        textMesh.text = string.Empty + nbrFish;
    }

    /// <summary>
    /// Resets every reel-phase flag and timer so the next round can restart HitFish, RandomJump and
    /// RandomSpeedSlider from Update; the long sound is stopped here because the button may still
    /// be held when the round ends.
    /// </summary>
    void HideNewElement()
    {
        sliderFishingRod.gameObject.SetActive(false);
        buttonFish.SetActive(false);
        wheelDown = false;

        sounds.StopLong(11);

        sliderfishLife.gameObject.SetActive(false);
        buttonBucket.SetActive(true);
        sliderfishLife.value = 1;
        fishMoving.active = false;
        // Stopping by name works because RandomJump is always started by name.
        StopCoroutine("RandomJump");
        canJump = true;
        particlesCatch.Stop();
        canHitFish = true;
        randomSpeed = true;
        countDefeat = 0;
        animFishButton.SetBool("active", false);
    }

    public void HidePlug()
    {
        fishingRod.parent = this.transform;
    }

    public void LeaveGame()
    {
        // Leaving is blocked while the result panel is open, and a non-empty bucket shows the
        // bucket panel instead of leaving.
        if (PanelCatchFish.activeInHierarchy) return;

        if (nbrFish != 0) {
            ShowBucket();            
            return;
        }

        pandaAnim.StopLoop(PandaAnimationScript.animations.fish_tir);
        fishingRod.parent = this.transform;
        HideNewElement();
        StopAllCoroutines();
        moneyScript.NormalPos();
        // Restores normal speed in case the player leaves during the slow-motion part of WinFish,
        // whose coroutine StopAllCoroutines has just ended.
        Time.timeScale = 1;
        zoom = false;
        myFish.SetActive(false);
        line.gameObject.SetActive(false);
        plug.gameObject.SetActive(false);
        plugIn = false;
        gameStartTime = Time.realtimeSinceStartup;
        myFish.SetActive(false);
        
        switchRoom.ChangeRoom((int)SwitchRoomScript.rooms.living);
    }

}
