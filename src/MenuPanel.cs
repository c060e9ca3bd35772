using UnityEngine;
using System;

/// <summary>
/// Answers AceEvents.PlayMenuTween for the tween of its own name: its panel shows if hidden and
/// hides if shown. It sits on an object that stays active. A menu that shows becomes Menus.currentMenu.
/// </summary>
public class MenuPanel : MonoBehaviour
{
	public GameObject Panel;
	public bool IsMenu = true;
	public MenuStates State;

	void OnEnable()
	{
		AceEvents.PlayMenuTween += OnMenuTween;
	}

	void OnDisable()
	{
		AceEvents.PlayMenuTween -= OnMenuTween;
	}

	void OnMenuTween(object obj, EventArgs args)
	{
		if (obj.ToString() != name)
			return;
		Panel.SetActive(!Panel.activeSelf);
		if (IsMenu && Panel.activeSelf)
		{
			Menus.previousMenu = Menus.currentMenu;
			Menus.currentMenu = State;
		}
	}
}
