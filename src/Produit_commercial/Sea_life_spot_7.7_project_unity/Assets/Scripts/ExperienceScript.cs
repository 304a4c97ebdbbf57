/*
 * Adds to the saved experience and turns each full experiencePerLevel into a level. For example,
 * 80 saved plus 250 at 100 per level gives 3 levels with 30 left over.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class ExperienceScript : MonoBehaviour
{
	public static bool recentLevel;
	public int experiencePerLevel = 100;

	public void AddExperience(int value)
	{
		int experience = ObscuredPrefs.GetInt("experience", 0) + value;
		int level = ObscuredPrefs.GetInt("levelPanda", 1);
		while (experience >= experiencePerLevel)
		{
			experience -= experiencePerLevel;
			level++;
			recentLevel = true;
		}
		ObscuredPrefs.SetInt("experience", experience);
		ObscuredPrefs.SetInt("levelPanda", level);
	}
}
