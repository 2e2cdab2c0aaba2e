// A stand-in for the Unity engine (not Unity): GUI and GUILayout record what they draw as the frame's screen,
// and answer the host's clicks, hovers and slides.
namespace UnityEngine {

	public enum TextAnchor { MiddleCenter }

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUIContent {
		internal string text, tooltip;

		public GUIContent (string text, string tooltip) {
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public class GUILayoutOption {}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class Texture : Object {}

	public class Texture2D : Texture {}

	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static string tooltip;

		public static bool Button (Rect position, string text) { return Engine.Button(text, "", position); }
		public static bool Button (Rect position, Texture image) { return Engine.Button(image.name, "", position); }
		public static bool Button (Rect position, GUIContent content) { return Engine.Button(content.text, content.tooltip, position); }
		public static void DrawTexture (Rect position, Texture image) { Engine.Draw("Texture", image.name, position); }
		public static void Box (Rect position, string text) { Engine.Draw("Box", text, position); }
		public static void Label (Rect position, string text) { Engine.Draw("Label", Engine.label = text, position); }
		/// <summary>
		/// Replaces the offset instead of nesting, and EndGroup resets it to zero, unlike Unity,
		/// which keeps a stack of groups.
		/// </summary>
		public static void BeginGroup (Rect position) { Engine.group = position; }
		public static void EndGroup () { Engine.group = new Rect(); }
	}

	// Laid out elements are recorded without a place.
	public static class GUILayout {
		public static void BeginArea (Rect screenRect) {}
		public static void EndArea () {}
		public static void BeginVertical () {}
		public static void EndVertical () {}
		public static void BeginHorizontal () {}
		public static void EndHorizontal () {}
		public static bool Button (string text) { return Engine.Button(text, "", null); }
		public static bool Button (GUIContent content) { return Engine.Button(content.text, content.tooltip, null); }
		public static void Label (string text) { Engine.Draw("Label", Engine.label = text, null); }
		public static GUILayoutOption MaxWidth (float maxWidth) { return new GUILayoutOption(); }

		/// <summary>
		/// The range is ignored, so a slid value is not clamped as Unity does; the slider is
		/// matched by the last label drawn.
		/// </summary>
		public static float HorizontalSlider (float value, float leftValue, float rightValue, params GUILayoutOption[] options) {
			if (Engine.label == Engine.slide) {
				value = Engine.slideValue;
				Engine.slide = null;
			}
			Engine.Draw("Slider", value.ToString("0.##"), null);
			return value;
		}
	}
}
