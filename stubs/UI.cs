// Stand-in for the game engine's UI components (UnityEngine.UI): text and images that hold what
// they would show; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;

		public RectTransform rectTransform { get { return GetComponent<RectTransform> (); } }
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
