/*
 * Shows gold and diamond counts read from the GameSettings object, redrawn on its static change
 * events while enabled, and moves itself between three preset local positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyScript : MonoBehaviour
{
	public Text goldText;
	public Text diamondText;
	public Vector3 normalPos;
	public Vector3 marketPos;
	public Vector3 hiddenPos;

	GameSettingsScript settings;

	void Awake()
	{
		settings = GameObject.Find("GameSettings").GetComponent<GameSettingsScript>();
	}

	void OnEnable()
	{
		GameSettingsScript.OnGoldChange += Refresh;
		GameSettingsScript.OnDiamondChange += Refresh;
		// Refreshes at once because changes made while disabled raised no event here.
		Refresh();
	}

	void OnDisable()
	{
		GameSettingsScript.OnGoldChange -= Refresh;
		GameSettingsScript.OnDiamondChange -= Refresh;
	}

	void Refresh()
	{
		goldText.text = string.Empty + settings.MyGold;
		diamondText.text = string.Empty + settings.MyDiamond;
	}

	public void NormalPos()
	{
		transform.localPosition = normalPos;
	}

	public void MarketPos()
	{
		transform.localPosition = marketPos;
	}

	public void HiddenPos()
	{
		transform.localPosition = hiddenPos;
	}
}
