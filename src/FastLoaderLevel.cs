/*
 * Once the scene's MainLoader reports done, every descendant whose name matches a loaded prefab is
 * replaced by a new instance of that prefab. The new instance keeps the old object's position,
 * rotation, parent, local scale and name. Awake finds the loader, LateUpdate waits for its done
 * flag, and the Load coroutine does the swap once.
 */
using UnityEngine;
using System.Collections;

public class FastLoaderLevel : MonoBehaviour {

	public MainLoader mainLoader;

	private bool doneOnce = false;

	void Awake () {
        mainLoader = GameObject.Find("MainLoader").GetComponent<MainLoader>();
	}
	
	void LateUpdate () {
        // doneOnce makes sure the coroutine starts only one time, even though mainLoader.done
        // stays true on later frames.
        if (!doneOnce && mainLoader.done)
        {
            doneOnce = true;

            StartCoroutine(Load());
        }
    }

	IEnumerator Load()
	{
		//get clone children
		Transform[] allChildren = gameObject.GetComponentsInChildren<Transform>();
		
		foreach (Transform c in allChildren) {
			
			if(c != null && IsAPrefab(c.gameObject.name)){
				// IsAPrefab has already confirmed a match, so GetIndexByName returns a real index
				// here rather than its fallback of 0.
				GameObject clone = Object.Instantiate(mainLoader.prefabs[GetIndexByName(c.gameObject.name)], c.position, c.rotation);
				clone.transform.parent = c.parent;
				clone.transform.localScale = c.localScale;
				clone.name = c.gameObject.name;
				// This also destroys the placeholder's children. They are still in allChildren,
				// but the null check passes over them when the loop reaches them.
				DestroyImmediate(c.gameObject);
			}
		}
		
		yield return null;
	}
	
	private Transform[] GetAllChildren(Transform t){
		Transform[] children = new Transform[t.childCount];
		
		int i = 0;
		foreach (Transform child in t) {
			children[i++]=child;
		}
		
		return children;
	}
	
	private bool IsAPrefab(string n){
		bool rez = false;
		
		// The rez == false condition ends the loop at the first matching prefab name.
		for(int i=0; i<mainLoader.prefabs.Count && rez == false ; i++){
			if(mainLoader.prefabs[i].name == n){
				rez = true;
			}
		}
		
		return rez;
	}
	
	private int GetIndexByName(string n){
		int rez = 0;
		
		// There is no early exit, so duplicate names return the last matching index, and a name
		// with no match returns 0.
		for(int i=0; i<mainLoader.prefabs.Count ; i++){
			if(mainLoader.prefabs[i].name == n){
				rez = i;
			}
		}
		
		return rez;
	}
	
}
