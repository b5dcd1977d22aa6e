// Stands in for Unity, not Unity: time, input, levels, screen, log, JSON, the inspector's Range, GUI and gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1.0f;

		public static float deltaTime { get { return Host.FrameTime * timeScale; } }

		public static float realtimeSinceStartup { get { return Host.Realtime; } }
	}

	public enum KeyCode
	{
		Escape = 27,
		Alpha7 = 55
	}

	// Keys, buttons and axes are the ones the host says are down, or set, this frame.
	public static class Input
	{
		public static float GetAxis(string axisName) { return Host.Axes.GetValueOrDefault(axisName); }
		public static bool GetKeyDown(KeyCode key) { return Host.Down.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return Host.Down.Contains(name); }
		public static bool GetButtonDown(string buttonName) { return Host.Down.Contains(buttonName); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.LevelAsked = name; }
		public static void Quit() { Host.QuitAsked = true; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			Converters = { new FloatConverter() },
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
		};

		// The public fields, lists as arrays, floats with a decimal point: the shape Unity writes.
		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), Options);
		}

		static void FieldsOnly(JsonTypeInfo type)
		{
			for (int i = type.Properties.Count - 1; i >= 0; i--)
			{
				if (!(type.Properties[i].AttributeProvider is FieldInfo))
				{
					type.Properties.RemoveAt(i);
				}
			}
		}

		class FloatConverter : JsonConverter<float>
		{
			public override float Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
			{
				return reader.GetSingle();
			}

			public override void Write(Utf8JsonWriter writer, float value, JsonSerializerOptions options)
			{
				string text = value.ToString("R", CultureInfo.InvariantCulture);
				writer.WriteRawValue(text.Contains('.') || text.Contains('E') ? text : text + ".0");
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class GUIContent
	{
		public static GUIContent none = new GUIContent();
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	// Nothing is drawn: each call keeps what it was given this frame, for the host to show.
	public static class GUI
	{
		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			Host.Boxes.Add((position, style.normal.background.GetPixel(0, 0)));
		}
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Host.Lines.Add((from, to));
		}
	}
}
