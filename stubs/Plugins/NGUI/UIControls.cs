// Stand-in for the NGUI plug-in: UIButton, UIProgressBar, UISlider, UIInput, UIGrid, UIDragDropItem (event lists, values, layout, dragging).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { if (enabled) EventDelegate.Execute(onClick); }
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			UIProgressBar old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public UILabel label;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	[SerializeField] string mValue = "";
	public string value { get { return mValue; } set { mValue = value ?? ""; if (label != null) label.text = mValue; } }
	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set { if (value) UICamera.selectedObject = gameObject; else if (isSelected) UICamera.selectedObject = null; }
	}
	public void Submit() { UIInput old = current; current = this; EventDelegate.Execute(onSubmit); current = old; }
}

public class UIGrid : MonoBehaviour
{
	public void AddChild(Transform trans, bool sort) { if (trans == null) return; trans.parent = transform; Reposition(); }
	/// <summary>
	/// This ignores sort and stacks active children 200 units apart down y, unlike NGUI's UIGrid,
	/// which uses its cell size and arrangement.
	/// </summary>
	public void Reposition() { int i = 0; foreach (Transform t in transform) if (t.gameObject.activeSelf) t.localPosition = new Vector3(0f, -200f * i++, 0f); }
}

public class UIDragDropItem : MonoBehaviour
{
	protected Collider mCollider;
	protected bool mDragging;
	protected virtual void Awake() { mCollider = GetComponent<Collider>(); }
	protected virtual void OnDragStart() { mDragging = true; if (mCollider != null) mCollider.enabled = false; }
	public void StopDragging(GameObject go) { if (!mDragging) return; mDragging = false; if (mCollider != null) mCollider.enabled = true; }
}
