/*
 * Saves a screenshot when key (G by default) or H is pressed. Each file is named from the product
 * name, the screen size and a PlayerPrefs counter, which rises after every capture so that file
 * names don't repeat.
 */
using UnityEngine;

public class takeScreenShot : MonoBehaviour {

	string resolution;
	public KeyCode key = KeyCode.G;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown (key)) 
		{
			resolution = "" + Screen.width + "X" + Screen.height;
			Application.CaptureScreenshot (Application.productName +"_" + "ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt ("number", 0) + ".png", 1);
			PlayerPrefs.SetInt ("number", PlayerPrefs.GetInt ("number", 0) + 1);
		}

		if (Input.GetKeyDown (KeyCode.H))
		{
			resolution = "" + Screen.width + "X" + Screen.height;
			// A supersize factor of 5 writes an image five times the screen's width and height.
			Application.CaptureScreenshot (Application.productName +"_" + "HIGH_ScreenShot-" + resolution + "-" + PlayerPrefs.GetInt ("number", 0) + ".png", 5);
			PlayerPrefs.SetInt ("number", PlayerPrefs.GetInt ("number", 0) + 1);
		}

	}
}
