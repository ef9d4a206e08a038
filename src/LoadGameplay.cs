using UnityEngine;
using System.Collections;

public class LoadGameplay : MonoBehaviour {
	private AsyncOperation async;	
	// Use this for initialization
	void Start () {	
		// Memory is freed before the next scene starts loading.
		Resources.UnloadUnusedAssets(); // clean up memory
		System.GC.Collect(); 			// garbage collection
		// Any value other than 1 loads the main menu.
		if(Level.loadGame == 1) {
			Level.showads = 0; // Can only show ads when you exit gameplay
			async = Application.LoadLevelAsync("Gameplay");
		}
		else {
			Level.showads = 1; // Can only show ads when you exit gameplay
			async = Application.LoadLevelAsync("MainMenu");
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator LoadALevel(string levelName) {
		async = Application.LoadLevelAsync(levelName);
		yield return async;
	}
}
