// Stand-in for the NGUI plug-in: UIRect, UIWidget, UILabel, UISprite, UITexture (widgets keep colour, alpha, text and texture).
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent) { UIRect r = t.GetComponent<UIRect>(); if (r != null) return r; }
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public int maxLineCount;
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
