// Part of the plain stand-in for the Unity engine (see README.md): render, camera, audio and text
// components. Nothing is drawn or heard: materials are property stores, textures hold pixels,
// renderers, lines and audio sources keep their state, and the camera maps screen to world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		// Coordinates wrap, as with Unity's default Repeat mode.
		int Index(int x, int y) => ((y % height + height) % height) * width + (x % width + width) % width;
		public Color GetPixel(int x, int y) => pixels[Index(x, y)];
		public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source) : this(source.shader) { properties = new Dictionary<string, object>(source.properties); }

		T Get<T>(string name) => properties.TryGetValue(name, out object v) ? (T)v : default;
		public void SetFloat(string name, float value) => properties[name] = value;
		public float GetFloat(string name) => Get<float>(name);
		public void SetColor(string name, Color value) => properties[name] = value;
		public Color GetColor(string name) => Get<Color>(name);
		public void SetTexture(string name, Texture value) => properties[name] = value;
		public Texture GetTexture(string name) => Get<Texture>(name);
		public void SetTextureScale(string name, Vector2 value) => properties[name + "_ST.scale"] = value;
		public void SetTextureOffset(string name, Vector2 value) => properties[name + "_ST.offset"] = value;
		public Vector2 GetTextureOffset(string name) => Get<Vector2>(name + "_ST.offset");
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;

		/// <summary>The first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!own) shared = shared == null ? new Material((Shader)null) : new Material(shared);
				own = true;
				return shared;
			}
			set { shared = value; own = true; }
		}
		public Material sharedMaterial { get => shared; set { shared = value; own = false; } }

		internal override Component Clone()
		{
			var c = (Renderer)base.Clone();
			c.own = false;
			return c;
		}
	}

	public class LineRenderer : Renderer
	{
		readonly Vector3[] positions = new Vector3[2];
		public Color startColor, endColor;
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth = 1280, pixelHeight = 720;

		/// <summary>The first enabled camera tagged MainCamera in the scene.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
					foreach (Camera c in o.GetComponents<Camera>())
						if (c.enabled) return c;
				return null;
			}
		}

		float HalfHeight(float depth) => MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth;

		/// <summary>Perspective: z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z), w = h * pixelWidth / pixelHeight;
			var local = new Vector3((p.x / pixelWidth * 2 - 1) * w, (p.y / pixelHeight * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z), w = h * pixelWidth / pixelHeight;
			return new Vector3((local.x / w + 1) / 2 * pixelWidth, (local.y / h + 1) / 2 * pixelHeight, local.z);
		}
	}

	/// <summary>No sound device: playing, pausing and pitch are state only.</summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = true;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
