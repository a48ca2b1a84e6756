// Stands in for the Unity engine: drawing renders nothing and keeps what it was asked to draw this frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>
		/// The texts and textures labelled this frame.
		/// </summary>
		public static readonly List<object> s_Labels = new List<object>();

		/// <summary>
		/// Unity draws the label; this stub only adds the text to s_Labels.
		/// </summary>
		public static void Label(Rect position, string text)
		{
			s_Labels.Add(text);
		}

		public static void Label(Rect position, Texture image)
		{
			s_Labels.Add(image);
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<(Color color, Vector3 center, Vector3 size)> s_WireCubes = new List<(Color, Vector3, Vector3)>();

		/// <summary>
		/// Unity draws the cube; this stub only records it with the current colour.
		/// </summary>
		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
			s_WireCubes.Add((color, center, size));
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			m_Offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			m_Offsets.TryGetValue(propertyName, out offset);
			return offset;
		}
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Animation : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}
}
