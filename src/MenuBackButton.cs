/*
 * Sends the player back one menu when the Escape key is released, when a named back button is
 * clicked, or when AceEvents.OnBackButtonPress is raised. All three paths call onBackButtonPress,
 * which reads the shared static Menus.currentMenu and plays menu tweens by name.
 * Menus.previousMenu decides where the free coins screen returns to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MenuBackButton : Ace
{
    static Dictionary<string, int> ht;

    public override void OnEnable()
    {
        base.OnEnable();

        // The handler is removed again in OnDisable, so a disabled menu does not react to the
        // event.
        AceEvents.OnBackButtonPress += onBackButtonPress;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        AceEvents.OnBackButtonPress -= onBackButtonPress;
    }
    void Update()
    {
        // GetKeyUp is true only in the frame the key is released, so one press gives one step
        // back.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            onBackButtonPress(null, null);
        }
    }
    public override void OnButtonClick(object obj, EventArgs args)
    {
        // The object's string form selects the button, and each listed back button has the same
        // effect.
        switch (obj.ToString())
        {
            case "PlayerSelectionBack":
            case "CreditsBack":
            case "StoreBack":
            case "LevelSelectionBack":
            case "ControlSelectionBack":
            case "NoAvailable":
            case "WatchVideoBack":
        case "AirportBack":
        case "StreetBack":
        case "ForestBack":
            onBackButtonPress(null, null);
                break;
        }
    }

    public void onBackButtonPress(object obj, EventArgs args)
    {
        // Most cases play the MainMenu tween together with the current menu's tween and leave
        // Menus.currentMenu unchanged.
        switch (Menus.currentMenu)
        {
            case MenuStates.mainMenu:
                AceEvents.PlayMenuTween("MainMenu", null);
                break;
            case MenuStates.PlaySelections:
                AceEvents.PlayMenuTween("MainMenu", null);
                AceEvents.PlayMenuTween("PlayerSelection", null);
                break;
            case MenuStates.Exit:
                AceEvents.PlayMenuTween("MainMenu", null);
                AceEvents.PlayMenuTween("ExitMenu", null);
                break;
            case MenuStates.CreditMenu:

                AceEvents.PlayMenuTween("MainMenu", null);
                AceEvents.PlayMenuTween("CreditMenu", null);

                break;
            case MenuStates.StoreSelection:
                AceEvents.PlayMenuTween("MainMenu", null);
                AceEvents.PlayMenuTween("Store", null);
                break;
            case MenuStates.LevelSelection:
                // This case alone updates currentMenu, so a second back press runs the
                // PlaySelections case.
                AceEvents.PlayMenuTween("TotalCurrency", null);
                AceEvents.PlayMenuTween("PlayerSelection", null);
                AceEvents.PlayMenuTween("LevelSelection", null);
                Menus.currentMenu = MenuStates.PlaySelections;
                break;

            case MenuStates.FreeCoinsScene:
                // If previousMenu is any other state, this case plays no tween.
                if (Menus.previousMenu == MenuStates.mainMenu)
                {
                    AceEvents.PlayMenuTween("MainMenu", null);
                    AceEvents.PlayMenuTween("FreeCurrency", null);
                }
                else if (Menus.previousMenu == MenuStates.PlaySelections)
                {
                    AceEvents.PlayMenuTween("PlayerSelection", null);
                    AceEvents.PlayMenuTween("FreeCurrency", null);
                }
                break;
        }

    }

}
