/*
 * Offers a rewarded video to unlock the next level. On enable, it labels the button by ad
 * availability and writes the stored nextLevel name into the info text's ##### placeholder. On
 * disable, it puts the placeholder back. OnVideoWatched sets that level's key to 3 and advances
 * nextLevel.
 */
using UnityEngine;
using UnityEngine.UI;


public class videoUnlockLevel : Ace
{
	public Text infoText;
	public Text buttonText;
	string nextLevel;
	public GameObject LevelSelMenu;

	public override void OnEnable()
	{
		base.OnEnable();
		if (IsVideoAdAvailable)
		{
			buttonText.text = "Watch Video ";
		}
		else
		{
			buttonText.text = "Not Available NOW";
		}
		nextLevel = PlayerPrefs.GetString("nextLevel", "Level_2");
		infoText.text = infoText.text.Replace("#####", nextLevel);
	}

	public override void OnDisable()
	{
		base.OnDisable();
		infoText.text = infoText.text.Replace(nextLevel, "#####");
	}

	public void OnVideoWatched()
	{
		PlayerPrefs.SetInt(nextLevel, 3);
		// For example, Level_2 becomes Level_3; the stored name needs a number after its first
		// underscore for int.Parse.
		PlayerPrefs.SetString("nextLevel", "Level_" + (int.Parse(nextLevel.Split('_')[1]) + 1));
		LevelSelMenu.SetActive(true);
		this.gameObject.SetActive(false);
	}

	public override void OnButtonClick(object obj, System.EventArgs args)
	{
		string objName = obj.ToString();


		if (objName.Contains("watchVideo"))
		{
			ShowVideoReWard();
		}
		if (objName.Contains("backToLevelSelection"))
		{
			LevelSelMenu.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}



}
