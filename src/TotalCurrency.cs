using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coins saved under "TotalCurrency" in the open menu.
/// </summary>
public class TotalCurrency : MonoBehaviour
{
	public static TotalCurrency Static;
	public Text CurrencyText;

	void OnEnable()
	{
		Static = this;
		ShowCurrency();
	}

	public void AddCurrency(int amount)
	{
		PlayerPrefs.SetInt("TotalCurrency", PlayerPrefs.GetInt("TotalCurrency", 0) + amount);
		ShowCurrency();
	}

	void ShowCurrency()
	{
		CurrencyText.text = PlayerPrefs.GetInt("TotalCurrency", 0).ToString();
	}
}
