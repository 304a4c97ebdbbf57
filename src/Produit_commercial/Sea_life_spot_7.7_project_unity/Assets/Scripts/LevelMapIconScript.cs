/*
 * Marks one icon of the level map as reached or not, using the panda level saved under levelPanda.
 * Each icon's three gifts start visible as set in active_gifts, so both arrays need at least three
 * entries. Reached icons hide their gifts and switch on their active backgrounds and tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMapIconScript : MonoBehaviour 
{
	public int value_level;
	public bool[] active_gifts;

	public GameObject background_active_glow;
	public GameObject background_active;
	public GameObject[] gifts;
	public GameObject level_valid;

	public Text uiLevel;

	int levelPanda = 1;

	void Awake()
	{
		uiLevel.text = ""+value_level;
		levelPanda = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("levelPanda", 1);

		gifts[0].SetActive(active_gifts[0]);
		gifts[1].SetActive(active_gifts[1]);
		gifts[2].SetActive(active_gifts[2]);

		// With a saved level of 5, icons 1 to 4 are marked reached; icon 5 is too unless
		// ExperienceScript.recentLevel is set, which leaves ActiveLevel to be called for it later.
		if(value_level < levelPanda || (ExperienceScript.recentLevel == false && value_level == levelPanda))
		{
			HideGifts();
			ActiveLevel();
		}
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void ActiveLevel()
	{
		background_active_glow.SetActive(true);
		background_active.SetActive(true);
		level_valid.SetActive(true);
		HideGifts();
		uiLevel.color = Color.white; 
	}

	void HideGifts()
	{
		foreach (GameObject gift in gifts) 
		{
			gift.SetActive(false);
		}
	}
}
