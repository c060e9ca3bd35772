/*
 * Handles button clicks for the store menu. An "ok" click plays the "InsufficientPopUp" menu tween
 * and then the "Store" tween, in that order. Clicks with any other name do nothing.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;
using System;
using UnityEngine.UI;

public class StoreMenuScript : Ace {
    public GameObject Mainmenu;
    public GameObject StoreObj;
    public GameObject NoCurrenPopUp;
    public override void OnEnable() {
        base.OnEnable();
    }

    public override void OnDisable() {
        base.OnDisable();
    }

    public override void OnButtonClick(object obj, System.EventArgs args) {
        switch (obj.ToString()) {
            case "ok":
                AceEvents.PlayMenuTween.Invoke("InsufficientPopUp", null);
                AceEvents.PlayMenuTween.Invoke("Store", null);

                break;
        }
    }
}
