/*
 * Runs the shop panel. ShowPanel fills the price labels from the Unity IAP store controller, moves
 * the money display to its market position, shows the double-gold marker if owned, and sets
 * PanelManagerScript.isOpen so other scripts ignore input. HidePanel undoes this. BuyIAP closes
 * the panel and then trades diamonds for gold packs. validPayment only refreshes the double-gold
 * marker.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class InAppScript : MonoBehaviour 
{
	public GameObject panelInApp;
	public MoneyScript moneyScript;
	public ParticleSystem goldParticles;
	public ParticleSystem diamondParticles;
	public Text[] prices;
	public GameObject iconValidDoubleGold;
	GameSettingsScript settings;

	void Awake()
	{
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}

	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{

	}

	public void ShowPanel()
	{
		DefineLocalPrice();
		panelInApp.SetActive(true);
		moneyScript.MarketPos();
		RefreshDoubleGold();
		PanelManagerScript.isOpen = true;
	}

	public void HidePanel()
	{
		panelInApp.SetActive(false);

		// The dressing and food rooms keep the money in its market position, so closing the shop
		// over them leaves it there.
		if(SwitchRoomScript.currRooms != SwitchRoomScript.rooms.dressing && SwitchRoomScript.currRooms != SwitchRoomScript.rooms.food)
		{
			moneyScript.NormalPos();
		}
		else
		{
			moneyScript.MarketPos();
		}

		
		PanelManagerScript.isOpen = false;
	}

	public void validPayment(string value)
	{
		RefreshDoubleGold();
	}

	public void BuyIAP(string value)
	{
		// The panel closes first, whatever the outcome of the trade.
		HidePanel();

		// gold_1 trades 50 diamonds for 1000 gold and gold_2 trades 500 for 12000. With too few
		// diamonds (e.g. 40 for gold_1), or for any other value, nothing is deducted and only the
		// diamond particles play.
		if(value == "gold_1" && settings.MyDiamond >= 50)
		{
			settings.MyDiamond-=50;
			settings.MyGold+=1000;
			goldParticles.Play();
		}
		else if(value == "gold_2" && settings.MyDiamond >= 500)
		{
			settings.MyDiamond-=500;
			settings.MyGold+=12000;
			goldParticles.Play();
		}
		else
		{
			diamondParticles.Play();
		}
	}

	void DefineLocalPrice()
	{
		IStoreController controller = CompleteProject.Purchaser.m_StoreController;
		IExtensionProvider extensions = CompleteProject.Purchaser.m_StoreExtensionProvider;
		
		// Null until the store has initialised; the labels then keep their previous text.
		if (controller != null) 
		{
			// prices needs at least eight labels, and the last two both show the double_gold
			// price.
			prices[0].text = controller.products.WithID("diamond_1").metadata.localizedPriceString;
			prices[1].text = controller.products.WithID("diamond_2").metadata.localizedPriceString;
			prices[2].text = controller.products.WithID("diamond_3").metadata.localizedPriceString;
			prices[3].text = controller.products.WithID("diamond_4").metadata.localizedPriceString;
			prices[4].text = controller.products.WithID("diamond_5").metadata.localizedPriceString;
			prices[5].text = controller.products.WithID("diamond_6").metadata.localizedPriceString;
			prices[6].text = controller.products.WithID("double_gold").metadata.localizedPriceString;

			prices[7].text = controller.products.WithID("double_gold").metadata.localizedPriceString;
		}	
	}

	void RefreshDoubleGold()
	{
		// The marker is only ever switched on here, never off.
		if(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("double_gold",0) == 1)
		{
			iconValidDoubleGold.SetActive(true);
		}
	}

	

}
