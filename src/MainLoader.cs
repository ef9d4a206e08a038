/*
 * Loads prefab GameObjects from Resources by the names listed in comma-separated text assets.
 * Awake fills the list from one name file. Reload then drops prefabs not named in the current
 * map's file and loads the missing ones. done is false while Reload runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public  class MainLoader : MonoBehaviour {
	public List<GameObject> prefabs;
	public List<GameObject> vegPrefabs;
	public bool done;
	private string[] pf;

	void Awake ()
	{
		string asset = "Texts/prefabs_levels";
		TextAsset scriptAsset = (TextAsset)Resources.Load(asset);
		pf = scriptAsset.text.Split(","[0]);
		// The last split entry is skipped: text "a,b," splits into a, b and an empty string, so
		// only a and b are loaded.
		for(int i=0;i<pf.Length-1;i++){
			prefabs.Add((GameObject)Resources.Load("PrefabsLevels/"+pf[i]));
		}
		done = true;
	}
	
	public void Reload(){
		done = false;
		string map = "map"+Level.map.ToString();
		string asset = "MapsTXT/"+map;
		TextAsset scriptAsset = (TextAsset)Resources.Load(asset);
		pf = scriptAsset.text.Split(","[0]);

		for(int i=0;i<prefabs.Count;i++){
			if(!IsInList(prefabs[i].name)){
				prefabs.RemoveAt(i);
				// Stepping back keeps the index on the element that shifted into the removed slot,
				// so it is checked too.
				i--;
			}
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		for(int i=0;i<pf.Length-1;i++){
			if(!IsAPrefab(pf[i])){
					prefabs.Add((GameObject)Resources.Load("Prefabs/"+pf[i]));
			}
		}
		done = true;
	}
	void LoadVegetation(){
		string asset = "Texts/forest";
		TextAsset scriptAsset = (TextAsset)Resources.Load(asset);
		string[] vg = scriptAsset.text.Split(","[0]);
		for(int i=0;i<vg.Length-1;i++){
			vegPrefabs.Add((GameObject)Resources.Load("Vegetation/"+vg[i]));
		}
	}
	bool IsAPrefab(string n){
		bool ok = false;
		for(int i=0;i<prefabs.Count && !ok;i++){
			if(prefabs[i].name == n){
				ok = true;
			}
		}
		return ok;
	}
	bool IsInList(string n){
		bool ok = false;
		for(int i=0;i<pf.Length && !ok;i++){
			if(pf[i] == n){
				ok = true;
			}
		}
		return ok;
	}
}
