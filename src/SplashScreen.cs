/*
 * Shows a loading bar while the scene at build index 1 loads asynchronously. Update drives the
 * bar's fill from the load's progress once async is set, and isLoaded keeps loadMenuLevel from
 * starting a second load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
	public Image LoadingBar;
	private float fillamount;
	private AsyncOperation async;
	bool isLoaded = false;

	void NeverRuns()
	{
	}

    // Use this for initialization
    void Start()
    {
		if (LoadingBar != null)
			LoadingBar.fillAmount = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
			StartCoroutine("loadMenuLevel");
	
	}

	// Update is called once per frame
	void Update()
    {
		if(LoadingBar != null && async != null)
		{
			// The source range ends at 0.9 because Unity's load progress waits at 0.9 before scene
			// activation, so the bar reads full at that point.
			LoadingBar.fillAmount = async.progress.Remap(0f, 0.9f, 0f, 1f);
		}
	}

	void loadMenuLevel()
	{
		
			
		if(!isLoaded)
				async = SceneManager.LoadSceneAsync(1);

		isLoaded = true;

	}




}
