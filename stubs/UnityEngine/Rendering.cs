// Stand-in for UnityEngine.Renderer, MeshRenderer, ParticleRenderer, LineRenderer, Material, Texture and Font:
// renderers keep their enabled flag, material and points; materials keep named colours. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleRenderer : Renderer
	{
	}

	public sealed class LineRenderer : Renderer
	{
		internal List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index)
				positions.Add(Vector3.zero);
			positions[index] = position;
		}
	}

	// Colours by shader property name; one that was never set reads as white.
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() : this("New Material")
		{
		}

		public Material(string name)
		{
			this.name = name;
		}

		internal Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Color GetColor(string propertyName)
		{
			return colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public sealed class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}
}
