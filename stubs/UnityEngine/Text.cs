// Stand-in for UnityEngine.TextMesh, GUIElement, GUIText and GUITexture: components that keep their text, font and enabled state.
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class GUIElement : Behaviour
	{
	}

	public sealed class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
	}

	public sealed class GUITexture : GUIElement
	{
	}
}
