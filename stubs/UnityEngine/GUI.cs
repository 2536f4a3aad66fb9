// Stand-in for Unity's immediate-mode GUI: nothing is drawn; each control drawn in a frame gets the
// next number and is listed, and the host may click control N, or set its value, for the next
// OnGUI (Engine.SetControl). Not Unity's code.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public static class GUI {
		public static GUISkin skin;
		public static bool changed;
		internal static List<string> drawn = new List<string>();
		internal static int target = -1;
		internal static string value;

		internal static void BeginFrame() { drawn = new List<string>(); }

		// Lists the control; returns the host's value for it this frame ("" for a click), and marks
		// the GUI changed, else null.
		static string Control(string kind, string shown) {
			int n = drawn.Count;
			drawn.Add(n + " " + kind + " " + shown);
			if (n != target) return null;
			changed = true;
			return value ?? string.Empty;
		}

		public static void Box(Rect position, string text) { Control("Box", text); }

		public static void Label(Rect position, string text) { Control("Label", text); }

		public static bool Button(Rect position, string text) { return Control("Button", text) != null; }

		public static bool Toggle(Rect position, bool value, string text) {
			string set = Control("Toggle", value + " " + text);
			if (set == null) return value;
			return set == string.Empty ? !value : bool.Parse(set);
		}

		public static string TextField(Rect position, string text) {
			string set = Control("TextField", text);
			if (set == null) return text;
			return set;
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
			string set = Control("SelectionGrid", selected + " " + string.Join(" ", texts));
			if (set == null) return selected;
			return int.Parse(set);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			string set = Control("HorizontalSlider", value.ToString(CultureInfo.InvariantCulture));
			if (set == null) return value;
			return Mathf.Clamp(float.Parse(set, CultureInfo.InvariantCulture), leftValue, rightValue);
		}
	}
}
