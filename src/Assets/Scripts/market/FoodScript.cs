/*
 * Runs the food shop. Each Fire1 press casts a ray from the mouse position against layer 12, and
 * the name of the hit object is used as the food key. If the player's gold covers the price, the
 * gold is deducted and that food's stock count is raised with a sound. A popup showing the food is
 * then spawned at the hit point as a child of this object. Otherwise the purchase panel opens.
 */
using UnityEngine;

public class FoodScript : MonoBehaviour
{
    public GameObject prefab;
    public FoodStockScript foodStock;
    public InAppScript inApp;

    private GameSettingsScript settings;

    private SoundsScript sounds;

    void Awake()
    {
        // Needs objects named FoodStock and GameSettings to exist in the scene when this wakes.
        foodStock = GameObject.Find("FoodStock").GetComponent<FoodStockScript>();
        settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
        sounds = SoundsScript.GetInstance();
    }

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            currTouch();
        }
    }

    public void currTouch(){
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // The mask 1 << 12 limits hits to colliders on layer 12 within 200 units.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, 200f, 1 << 12))
        {
            string rank_name = hit.transform.name;

            // Example: with 5 gold, buying rice (price 4) leaves 1 gold, while a 6-gold dessert
            // opens the panel instead.
            if (settings.MyGold >= DefinePrice(rank_name))
            {
                settings.MyGold -= DefinePrice(rank_name);
                AddStock(rank_name);
                GameObject goPop = Instantiate(prefab, hit.point, Quaternion.identity) as GameObject;
                goPop.transform.parent = this.transform;
                goPop.GetComponent<FoodMarketScript>().Show(rank_name);
            }
            else
            {
                inApp.ShowPanel();
            }
        }
    }

    void AddStock(string value){
        if (value == "bamboucake"){
            foodStock.MyBambouCake ++;
        }
        else if (value == "fruit"){
            foodStock.MyFruitDish ++;
        }
        else if (value == "icecream"){
            foodStock.MyIceCream ++;
        }
        else if (value == "sucette"){
            foodStock.MyLollipop ++;
        }
        else if (value == "banana"){
            foodStock.MyBanana ++;
        }
        else if (value == "rice"){
            foodStock.MyRice ++;
        }
        else if (value == "candy"){
            foodStock.MyCandy ++;
        }
        else if (value == "dragonfruit"){
            foodStock.MyDragonFruit ++;
        }
        else if (value == "carrot"){
            foodStock.MyCarrot ++;
        }

        // The sound follows the same three groups as the price tiers in DefinePrice.
        if (value == "candy" || value == "dragonfruit" || value == "carrot"){ sounds.PlaySound (9, 0.3f); }
        if (value == "rice" || value == "banana" || value == "sucette"){ sounds.PlaySound (41, 0.3f); }
        if (value == "icecream" || value == "fruit" || value == "bamboucake"){ sounds.PlaySound (44, 0.3f); }
    }

    int DefinePrice(string value){
        if (value == "candy" || value == "dragonfruit" || value == "carrot"){
            return 2;
        }
        else if (value == "rice" || value == "banana" || value == "sucette"){
            return 4;
        }
        else if (value == "icecream" || value == "fruit" || value == "bamboucake"){
            return 6;
        }
        // An unrecognised name is still priced at 2, but AddStock raises no counter for it.
        return 2;
    }
}
