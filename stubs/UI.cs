// Stand-in for the Unity engine's UI components: each keeps what the scripts set; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class InputField : Behaviour { }
}
