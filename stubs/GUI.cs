// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIContent). Nothing is drawn: each call
// is kept in Engine.gui for the example to print, and a button answers the example's click.
using System.Globalization;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static bool enabled = true;
		public static Color color = Color.white;

		internal static void Keep(string call, Rect? rect, string content)
		{
			string where = rect is Rect r ? string.Format(CultureInfo.InvariantCulture, " [{0:0} {1:0} {2:0} {3:0}]", r.x, r.y, r.width, r.height) : "";
			string tint = color.Equals(Color.white) ? "" : string.Format(CultureInfo.InvariantCulture, " colour {0:0.##} {1:0.##} {2:0.##} {3:0.##}", color.r, color.g, color.b, color.a);
			Engine.gui.Add(call + where + tint + ": " + content?.Replace("\n", " | "));
		}

		public static void Label(Rect position, string text) => Keep("Label", position, text);
		public static void Box(Rect position, string text) => Keep("Box", position, text);
		public static void DrawTexture(Rect position, Texture image) => Keep("Texture", position, image?.name);
		public static bool Button(Rect position, string text) => Button(position, new GUIContent(text));
		public static bool Button(Rect position, Texture image) => Button(position, new GUIContent(null, image));

		// True in the frame in which the example clicked a button with this text or texture, while enabled.
		public static bool Button(Rect position, GUIContent content)
		{
			Keep(enabled ? "Button" : "Button (disabled)", position, (content.text?.Trim() + " " + content.image?.name).Trim());
			if (!enabled || Engine.click == null || (Engine.click != content.text?.Trim() && Engine.click != content.image?.name))
				return false;
			Engine.click = null;
			return true;
		}
	}

	public static class GUILayout
	{
		/// <summary>
		/// BeginArea and EndArea do nothing here, unlike Unity, where they open and close an area
		/// that places the GUILayout calls between them.
		/// </summary>
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition) => scrollPosition;
		public static void EndScrollView() { }
		public static void Label(string text, params GUILayoutOption[] options) => GUI.Keep("Label", null, text);
		public static void Label(Texture image, params GUILayoutOption[] options) => GUI.Keep("Label", null, image?.name);
		/// <summary>
		/// Width and Height ignore their argument here, unlike Unity, where the option fixes the
		/// element's size.
		/// </summary>
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
	}
}
