// Stand-in for the Unity engine (UnityEngine): renderers, materials, cameras, textures, lines, text and meshes as plain data (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color> ();
		public Vector2 mainTextureScale = new Vector2 (1f, 1f);

		public Material ()
		{
			color = Color.white;
		}

		public Material (Material source)
		{
			name = source.name + " (Instance)";
			colors = new Dictionary<string, Color> (source.colors);
			mainTextureScale = source.mainTextureScale;
		}

		public Color color {
			get { return GetColor ("_Color"); }
			set { SetColor ("_Color", value); }
		}

		public void SetColor (string propertyName, Color value)
		{
			colors[propertyName] = value;
		}

		public Color GetColor (string propertyName)
		{
			Color c;
			return colors.TryGetValue (propertyName, out c) ? c : new Color (0f, 0f, 0f, 0f);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] bool instanced;

		// the renderer's own copy, made on first use (a clone of this renderer makes its own)
		public Material material {
			get {
				if (!instanced) {
					shared = shared == null ? new Material () : new Material (shared);
					instanced = true;
				}
				return shared;
			}
			set {
				shared = value;
				instanced = false;
			}
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0f, 0f, 1f, 1f);
		public float nearClipPlane = 0.3f;
		public float fieldOfView = 60f;
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
	}

	public static class Graphics
	{
		/// <summary>
		/// This does nothing here, while Unity draws the source into the destination through the
		/// material.
		/// </summary>
		public static void Blit (Texture source, RenderTexture dest, Material mat)
		{
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		/// <summary>
		/// This and SetWidth keep nothing here, while in Unity they set the line's colors and
		/// widths.
		/// </summary>
		public void SetColors (Color start, Color end)
		{
		}

		public void SetWidth (float start, float end)
		{
		}

		public void SetPosition (int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Mesh : Object
	{
		Color[] vertexColors = new Color[0];
		/// <summary>
		/// This is a settable field that starts at a fixed count here, while in Unity vertexCount
		/// is read-only and counts the mesh's vertices.
		/// </summary>
		public int vertexCount = 24;

		public Color[] colors {
			get { return (Color[])vertexColors.Clone (); }
			set { vertexColors = (Color[])value.Clone (); }
		}
	}

	public class MeshFilter : Component
	{
		Mesh shared;
		[NonSerialized] bool instanced;

		// the filter's own copy, made on first use (a blank mesh if none was given)
		public Mesh mesh {
			get {
				if (!instanced) {
					Mesh m = new Mesh ();
					if (shared != null) {
						m.name = shared.name + " Instance";
						m.vertexCount = shared.vertexCount;
						m.colors = shared.colors;
					}
					shared = m;
					instanced = true;
				}
				return shared;
			}
			set {
				shared = value;
				instanced = false;
			}
		}
	}
}
