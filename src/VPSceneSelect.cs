/*
 * Draws eleven numbered buttons near the screen bottom and loads the matching scene once one is
 * clicked.
 */
using UnityEngine;

[System.Serializable]
public class VPSceneSelect : MonoBehaviour {
	/// <summary>
	/// -1 leaves no button selected, so nothing loads before a click.
	/// </summary>
	public int VPselGridInt = -1;
	public string[] VPselStrings =  new string[] {"1", "2", "3","4","5","6","7","8","9","10","11"};
	public virtual void OnGUI () {
		// Centred 300-wide strip at 90% height; 11 columns keep one row.
		VPselGridInt = GUI.SelectionGrid(new Rect((Screen.width/2)-150, Screen.height*0.9f, 300, 50), VPselGridInt, VPselStrings, 11);
		// Index n loads Scene(n+1): button "2" is index 1, Scene2.
		if(VPselGridInt==0)
			Application.LoadLevel("Scene1");
		if(VPselGridInt==1)
			Application.LoadLevel("Scene2");
		if(VPselGridInt==2)
			Application.LoadLevel("Scene3");
		if(VPselGridInt==3)
			Application.LoadLevel("Scene4");
		if(VPselGridInt==4)
			Application.LoadLevel("Scene5");
		if(VPselGridInt==5)
			Application.LoadLevel("Scene6");
		if(VPselGridInt==6)
			Application.LoadLevel("Scene7");
		if(VPselGridInt==7)
			Application.LoadLevel("Scene8");
		if(VPselGridInt==8)
			Application.LoadLevel("Scene9");
		if(VPselGridInt==9)
			Application.LoadLevel("Scene10");
		if(VPselGridInt==10)
			Application.LoadLevel("Scene11");
	}
	public virtual void  Main (){
	}
}
