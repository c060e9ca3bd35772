/*
 * Menus keeps the shared current and previous menu states, and resets the current one when the
 * scene starts. UnlockLevel locks a level button in Awake, then unlocks it in Start if the saved
 * flag for the previous level is 1.
 */
using UnityEngine;
public class Menus : MonoBehaviour
{
    public static MenuStates currentMenu;
    public static MenuStates previousMenu;
    
    /// <summary>
    /// The menu scene starts at the main menu; after GameEnd's Next ("Next" is 1) it opens the
    /// level selection instead.
    /// </summary>
    void Start()
    {
        currentMenu = MenuStates.mainMenu;
        if (PlayerPrefs.GetInt("Next") == 1)
        {
            // The flag is cleared first, so the level selection opens only once for each Next.
            PlayerPrefs.SetInt("Next", 0);
            AceEvents.PlayMenuTween("MainMenu", null);
            AceEvents.PlayMenuTween("TotalCurrency", null);
            AceEvents.PlayMenuTween("LevelSelection", null);
        }
    }

}
public class UnlockLevel : MonoBehaviour
{
    public GameObject LockImage;
    public string PreLevelName;
    public GameObject Number;
    void Awake()
    {
        // The button stays locked until Start has read the saved flag.
        LockImage.SetActive(true);
        Number.SetActive(false);
        GetComponent<AceButton>().enabled=false;
    }
    void Start()
    {
        // For example, PreLevelName "Level1" reads the key "Level1Unlock". A key that was never
        // saved returns 0, so that level stays locked.
        if (PlayerPrefs.GetInt(PreLevelName + "Unlock") == 1)
        {
            LockImage.SetActive(false);
            Number.SetActive(true);
            GetComponent<AceButton>().enabled = true;
        }
        else
        {
            LockImage.SetActive(true);
            Number.SetActive(false);
            GetComponent<AceButton>().enabled = false;
        }
    }
}
