/*
 * Holds the player's gold and diamond totals in one object that is kept across scene loads. On
 * wake it loads both from ObscuredPrefs, with defaults of 100 and 10, and every change is written
 * straight back. Setting either total also fires its change event so listeners can refresh.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class GameSettingsScript : MonoBehaviour
{
    private ObscuredInt gold;
    private ObscuredInt diamond;
    /// <summary>
    /// This flag is shared by all instances. The first instance to wake keeps itself across scenes,
    /// and any later copy is destroyed.
    /// </summary>
    private static bool exist;
    public static bool google = true;
    public static string rateLink = "market://details?id=com.zenvatragames.dailypanda";

    public delegate void RefreshValue();
    public static event RefreshValue OnGoldChange;
    public static event RefreshValue OnDiamondChange;

    void Awake()
    {
        if (!exist)
        {
            exist = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
        gold = ObscuredPrefs.GetInt("gold", 100);
        diamond = ObscuredPrefs.GetInt("diamond", 10);
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public int MyGold
    {
        get
        {
            return gold;
        }
        set
        {
            gold = value;
            ObscuredPrefs.SetInt("gold", gold);            
            // The null check skips raising the event when nothing is subscribed.
            if (OnGoldChange != null) OnGoldChange();
        }
    }

    public int MyDiamond
    {
        get
        {
            return diamond;
        }
        set
        {
            diamond = value;
            ObscuredPrefs.SetInt("diamond", diamond);
            if (OnDiamondChange != null) OnDiamondChange();
        }
    }

    /// <summary>
    /// Maps a currency key to its current total. Any other string, null included, returns 0.
    /// </summary>
    public int GetValue(string value)
    {
        if (value == "gold") return MyGold;
        else if (value == "diamond") return MyDiamond;
        return 0;
    }
}
