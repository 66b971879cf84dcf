// Stand-in for Unity UI (not Unity itself): the parts of Button, Image and Text that the game's scripts use.
namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable { get; set; } = true;
		public Image image => GetComponent<Image>();
	}

	public class Image : Component
	{
		public Sprite sprite { get; set; }
	}

	public class Text : Component
	{
		public string text { get; set; } = "";
	}
}
