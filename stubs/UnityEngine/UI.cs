// Stand-in for the Unity engine: UnityEngine.UI graphics (Image, RawImage, Text) keeping what they are given.
namespace UnityEngine.UI
{
	public abstract class Graphic : MonoBehaviour
	{
		Color m_color = Color.white;
		public virtual Color color { get { return m_color; } set { m_color = value; } }
	}
	public abstract class MaskableGraphic : Graphic { }
	public class Image : MaskableGraphic { }
	public class RawImage : MaskableGraphic { Texture m_tex; public Texture texture { get { return m_tex; } set { m_tex = value; } } }
	public class Text : MaskableGraphic { string m_text = ""; public virtual string text { get { return m_text; } set { m_text = value; } } }
}
