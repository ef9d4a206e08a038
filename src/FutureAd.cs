/*
 * Reads a text file, splits it at commas into variabila and link_app, and then loads an image into
 * textura. Each request runs in its own coroutine, and the image request starts only if the text
 * request succeeds with text that is not empty.
 */
using UnityEngine;
using System.Collections;

public class FutureAd : MonoBehaviour
{
    public Texture2D textura;

    [HideInInspector]
    public string variabila;

    public string link_app;

	public void Awake() {
		WWW www=new WWW("adandroid.txt");
		StartCoroutine(WaitForLink(www));
	}

	IEnumerator WaitForLink(WWW www) {
		yield return www;

        if(www.error == null && www.text != string.Empty) {
			// The first field goes to variabila and the second to link_app; any further fields are
			// ignored.
			string[] strs=www.text.Split(new char[]{','});
			variabila=strs[0];
			link_app=strs[1];

            WWW new_www = new WWW("adandroid.png");
			StartCoroutine(WaitForTexture(new_www));
		}
	}

	IEnumerator WaitForTexture(WWW www){
		yield return www;

        if(www.error == null){
			textura=www.texture;
		}
	}
}
