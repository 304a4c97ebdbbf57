/*
 * Keeps the player's count of nine foods in one object that is kept across scene loads. Each count
 * is read from PlayerPrefs on wake. Candy, dragon fruit and carrot default to 1, and the rest
 * default to 0. Each My property setter writes its new value back under the same key. Assigning
 * the public fields directly changes the in-memory count without storing it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class FoodStockScript : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake keeps itself across scenes, and later copies destroy their own
    /// GameObject.
    /// </summary>
    private static bool exist = false;

    public int candy;
    public int dragonFruit;
    public int carrot;
    public int lollipop;
    public int rice;
    public int banana;
    public int bambouCake;
    public int fruitDish;
    public int iceCream;

    void Awake()
    {
        if (!exist) {
            exist = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else {
            Destroy(this.gameObject);
        }
        // These keys must match the ones the setters write, or a stored count will not be found on
        // the next load.
        candy = PlayerPrefs.GetInt("candy", 1);
        dragonFruit = PlayerPrefs.GetInt("dragonFruit", 1);
        carrot = PlayerPrefs.GetInt("carrot", 1);
        lollipop = PlayerPrefs.GetInt("lollipop", 0);
        rice = PlayerPrefs.GetInt("rice", 0);
        banana = PlayerPrefs.GetInt("banana", 0);
        bambouCake = PlayerPrefs.GetInt("bambouCake", 0);
        fruitDish = PlayerPrefs.GetInt("fruitDish", 0);
        iceCream = PlayerPrefs.GetInt("iceCream", 0);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    // ********************** MES FRUITS
    public int MyCandy
    {
        get
        {
            return candy;
        }
        set
        {
            // Using ++ on the property, as FoodScript does, reads the value, adds 1 and calls this
            // setter, so the increment is stored at once.
            candy = value;
            PlayerPrefs.SetInt("candy", candy);
        }
    }
    public int MyDragonFruit
    {
        get
        {
            return dragonFruit;
        }
        set
        {
            dragonFruit = value;
            PlayerPrefs.SetInt("dragonFruit", dragonFruit);
        }
    }
    public int MyCarrot
    {
        get
        {
            return carrot;
        }
        set
        {
            carrot = value;
            PlayerPrefs.SetInt("carrot", carrot);
        }
    }

    // ********************** MES SWEETS
    public int MyLollipop
    {
        get
        {
            return lollipop;
        }
        set
        {
            lollipop = value;
            PlayerPrefs.SetInt("lollipop", lollipop);
        }
    }
    public int MyRice
    {
        get
        {
            return rice;
        }
        set
        {
            rice = value;
            PlayerPrefs.SetInt("rice", rice);
        }
    }
    public int MyBanana
    {
        get
        {
            return banana;
        }
        set
        {
            banana = value;
            PlayerPrefs.SetInt("banana", banana);
        }
    }

    // ********************** MES DESSERTS
    public int MyBambouCake
    {
        get
        {
            return bambouCake;
        }
        set
        {
            bambouCake = value;
            PlayerPrefs.SetInt("bambouCake", bambouCake);
        }
    }
    public int MyFruitDish
    {
        get
        {
            return fruitDish;
        }
        set
        {
            fruitDish = value;
            PlayerPrefs.SetInt("fruitDish", fruitDish);
        }
    }
    public int MyIceCream
    {
        get
        {
            return iceCream;
        }
        // The value is stored exactly as given, with no range check, so zero or negative counts
        // are kept as they are.
        set
        {
            iceCream = value;
            PlayerPrefs.SetInt("iceCream", iceCream);
        }
    }
}
