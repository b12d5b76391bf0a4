/*
 * Keeps this loading screen alive across the scene switch, waits three seconds, then loads the
 * next scene by build index, shows load progress on the slider, and restores normal speed and
 * removes itself once done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {
	public Slider loadingSlider;
	
	private AsyncOperation loading;
	
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		StartCoroutine("LoadNextLevel"); 
	}
	
	void Update()
	{
		if(loading != null)
		{
			loadingSlider.value = loading.progress;
			
			if(loading.isDone)
			{
                Time.timeScale = 1f;
				DestroyImmediate(gameObject);
			}
		}
	}
	
	IEnumerator LoadNextLevel()
	{

                yield return new WaitForSeconds(3f);
		loading = Application.LoadLevelAsync(Application.loadedLevel + 1);
		yield return new WaitForSeconds(2f);

	}

}
