using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// A touched, enabled button raises AceEvents.OnAceButtonClick with its name. As set on it in its
/// scene, it also plays menu tweens, saves one int PlayerPrefs value and loads a scene.
/// </summary>
public class AceButton : MonoBehaviour, IPointerDownHandler
{
	public string[] Tweens = new string[0];
	public string PrefKey;
	public int PrefValue;
	public string SceneName;

	public void OnPointerDown(PointerEventData data)
	{
		if (AceEvents.OnAceButtonClick != null)
			AceEvents.OnAceButtonClick(name, null);
		foreach (string tween in Tweens)
			AceEvents.PlayMenuTween(tween, null);
		if (!string.IsNullOrEmpty(PrefKey))
			PlayerPrefs.SetInt(PrefKey, PrefValue);
		if (!string.IsNullOrEmpty(SceneName))
			SceneManager.LoadScene(SceneName);
	}
}
