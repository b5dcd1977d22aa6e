// Stands in for Unity, not Unity: the built-in components and assets the scripts use, and UnityEngine.UI's Text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5.0f;

		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		private Dictionary<string, bool> bools;

		public void SetBool(string name, bool value)
		{
			bools ??= new Dictionary<string, bool>();
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools != null && bools.GetValueOrDefault(name);
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Texture2D : Object
	{
		public readonly int width;
		public readonly int height;
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels ??= new Color[width * height];
			pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels == null ? new Color() : pixels[y * width + x];
		}

		// Unity sends the pixels to the graphics card here; nothing draws in the stand-in.
		public void Apply()
		{
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { rect = rect };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;

		public bool isVisible { get; internal set; }

		// The sprite's size at 100 pixels a unit, times the scale, about the object's position.
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Rect size = sprite == null ? new Rect() : sprite.rect;
				return new Bounds(transform.position, new Vector3(size.width / 100.0f * scale.x, size.height / 100.0f * scale.y, 0.0f));
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public class Canvas : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
