/*
 * Runs the startup scene. On Start it keeps the screen awake, picks a device tier from RAM unless
 * one was set manually, and picks a default language and speed setting when no language is saved.
 * LoadMainMenu loads MainMenu in the background but holds activation until FinishedAllTrans is
 * called.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
	
	private bool done_transition;
	
	private bool check_finished = true;
	
	// Use this for initialization
	void Start () {
		
		// -1 is Unity's SleepTimeout.NeverSleep.
		Screen.sleepTimeout = -1;
		
		if(Level.GetDeviceRangeManual() == 0)
		{ // just to be safe for now
			
			// For example, 2000 MB of RAM gives range 1, and 1000 MB gives range 0.
			if(SystemInfo.systemMemorySize >= 2500) //buff
			{
				Level.SetDeviceRange(2);
			}else if(SystemInfo.systemMemorySize >= 1100 && SystemInfo.systemMemorySize < 2500) //average
			{
				Level.SetDeviceRange(1);
			}else
			{
				Level.SetDeviceRange(0);
			}
			
		}
		
		Debug.Log("DEVICE RAM: "+SystemInfo.systemMemorySize);
		
		// Runs only when no "lang" preference is stored. The speed setting is changed only if it
		// was not set manually.
		if(PlayerPrefs.GetString("lang", string.Empty) == string.Empty)
		{
			
			if(Application.systemLanguage == SystemLanguage.Italian)
			{
				Localization.language = "Italian";
				if(Level.GetMetricsManual() == 0)
				{
					Level.SetSpeed(0);
				}
				
			}else if(Application.systemLanguage == SystemLanguage.French){
				Localization.language = "French";
				if(Level.GetMetricsManual() == 0)
				{
					Level.SetSpeed(0);
				}
				
			}else if(Application.systemLanguage == SystemLanguage.German){
				Localization.language = "German";
				if(Level.GetMetricsManual() == 0)
				{
					Level.SetSpeed(0);
				}
			}else if(Application.systemLanguage == SystemLanguage.Spanish){
				Localization.language = "Spanish";
				if(Level.GetMetricsManual() == 0)
				{
					Level.SetSpeed(0);
				}
			}else{
				if(Level.GetMetricsManual() == 0)
				{
					Level.SetSpeed(1);
				}
			}
			
		}
		
	}
	
	public void FinishedAllTrans()
	{
		done_transition = true;
	}
	
	public void LoadMainMenu()
	{
		StartCoroutine(Load());
	}
	
	IEnumerator Load()
	{
		AsyncOperation async = Application.LoadLevelAsync("MainMenu");
		// Holding activation keeps MainMenu from replacing this scene when loading completes.
		async.allowSceneActivation = false;
		
		yield return async.isDone;
		
		// Polls every 0.1 seconds and activates the scene once done_transition has been set.
		while(check_finished)
		{
			yield return new WaitForSeconds(0.1f);
			
			if(done_transition)
			{
				check_finished = false;
				async.allowSceneActivation = true;
			}
		}
	}
	
}
