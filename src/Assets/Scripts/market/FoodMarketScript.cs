/*
 * Animates a purchased-food popup. When enabled, it is pushed up and back and spun with a small
 * random yaw, and once disabled it destroys itself. Show switches on the child model that matches
 * a food key.
 */
using UnityEngine;

public class FoodMarketScript : MonoBehaviour
{
    Rigidbody myRigidbody;
    public GameObject[] all_foods;

    void Awake()
    {
        myRigidbody = GetComponent<Rigidbody>();
    }

    void OnEnable()
    {
        myRigidbody.AddForce(new Vector3(0, 150, -60));
        // Random.Range with int arguments excludes the upper bound, so the yaw torque is a whole
        // number from -8 to 7.
        myRigidbody.AddTorque(new Vector3(-30, Random.Range(-8, 8), 0));
    }

    void OnDisable()
    {
        Destroy(this.gameObject);
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// The order of all_foods must match these keys, since index 0 is bamboucake through index 8
    /// for carrot. An unknown key activates nothing.
    /// </summary>
    public void Show(string value)
    {

        if (value == "bamboucake"){
            all_foods[0].SetActive(true);
        }
        else if (value == "fruit"){
            all_foods[1].SetActive(true);
        }
        else if (value == "icecream"){
            all_foods[2].SetActive(true);
        }
        else if (value == "sucette"){
            all_foods[3].SetActive(true);
        }
        else if (value == "banana"){
            all_foods[4].SetActive(true);
        }
        else if (value == "rice"){
            all_foods[5].SetActive(true);
        }
        else if (value == "candy"){
            all_foods[6].SetActive(true);
        }
        else if (value == "dragonfruit"){
            all_foods[7].SetActive(true);
        }
        else if (value == "carrot"){
            all_foods[8].SetActive(true);
        }
    }
}
