// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUIContent)
// used by the debug and load-test screens. Nothing is drawn. EngineLoop calls OnGUI once per frame; a control
// returns what it was given (a text field its text, a toggle its value), and a button returns true once after the
// host or a test presses it by its text with GUI.PressButton(text); the next text field returns the text typed
// with GUI.TypeText(text).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Controls draw nothing and mostly return their input; only buttons, text fields and selection
    /// grids react, through two shared queues. A queued press is matched against the button's exact
    /// text (a texture's name for image buttons) and is consumed by the first match. While
    /// GUI.enabled is false it is ignored and left queued; taking it sets GUI.changed. Typed text
    /// goes in order to whichever text fields are drawn next, whatever they show. SelectionGrid
    /// returns the index of the first entry with a press, else the current selection; Window runs
    /// its function at once and returns its rect unchanged.
    /// </summary>
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum TextAnchor
    {
        UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
        MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
        LowerLeft = 6, LowerCenter = 7, LowerRight = 8
    }

    public class Font : Object
    {
        public Font() { name = ""; }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
    }

    public sealed class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            font = other.font;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            // The copy shares other's normal state object and leaves hover and active fresh;
            // Unity's copy constructor copies every setting.
            normal = other.normal;
        }

        public static GUIStyle none { get { return new GUIStyle { name = "none" }; } }

        public string name { get; set; } = "";
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; } = true;
        public Font font { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();

        /// <summary>
        /// Builds a blank style carrying only the name; Unity looks the name up in the current skin
        /// instead.
        /// </summary>
        public static implicit operator GUIStyle(string str) { return new GUIStyle { name = str }; }
    }

    public sealed class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
        public GUIStyle box { get; set; } = new GUIStyle { name = "box" };
        public GUIStyle label { get; set; } = new GUIStyle { name = "label" };
        public GUIStyle textField { get; set; } = new GUIStyle { name = "textfield" };
        public GUIStyle textArea { get; set; } = new GUIStyle { name = "textarea" };
        public GUIStyle button { get; set; } = new GUIStyle { name = "button" };
        public GUIStyle toggle { get; set; } = new GUIStyle { name = "toggle" };
        public GUIStyle window { get; set; } = new GUIStyle { name = "window" };
    }

    public class GUIContent
    {
        public GUIContent() { text = ""; }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; text = ""; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }

        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";

        public static GUIContent none { get { return new GUIContent(""); } }
    }

    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleAndCrop = 1,
        ScaleToFit = 2
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption(string kind, float value) { Kind = kind; Value = value; }
        internal string Kind { get; private set; }
        internal float Value { get; private set; }
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        private static GUISkin s_Skin;
        private static readonly List<string> s_Pressed = new List<string>();
        private static readonly Queue<string> s_Typed = new Queue<string>();

        public static GUISkin skin
        {
            get { if (ReferenceEquals(s_Skin, null)) s_Skin = ScriptableObject.CreateInstance<GUISkin>(); return s_Skin; }
            set { s_Skin = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static string tooltip { get; set; } = "";

        /// <summary>Makes the next button with this text report a click (for a host or test).</summary>
        public static void PressButton(string text) { s_Pressed.Add(text ?? ""); }

        /// <summary>Makes the next text field drawn return this text, as typed there (for a host or test).</summary>
        public static void TypeText(string text) { s_Typed.Enqueue(text ?? ""); }

        internal static string TakeText(string text)
        {
            return s_Typed.Count > 0 ? s_Typed.Dequeue() : text;
        }

        internal static bool TakePress(string text)
        {
            int i = s_Pressed.IndexOf(text ?? "");
            if (i < 0 || !enabled) return false;
            s_Pressed.RemoveAt(i);
            changed = true;
            return true;
        }

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, GUIContent content) { }
        public static bool Button(Rect position, string text) { return TakePress(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return TakePress(text); }
        public static bool Button(Rect position, Texture image) { return TakePress(image == null ? "" : image.name); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return TakePress(image == null ? "" : image.name); }
        public static bool Button(Rect position, GUIContent content) { return TakePress(content.text); }
        public static string TextField(Rect position, string text) { return TakeText(text); }
        /// <summary>
        /// maxLength is ignored, so typed text comes back whole; Unity cuts it to maxLength.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength) { return TakeText(text); }
        public static string TextField(Rect position, string text, GUIStyle style) { return TakeText(text); }
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return Pick(selected, texts); }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { if (func != null) func(id); return clientRect; }

        internal static int Pick(int selected, string[] texts)
        {
            if (texts == null) return selected;
            for (int i = 0; i < texts.Length; i++) if (TakePress(texts[i])) return i;
            return selected;
        }
    }

    public class GUILayout
    {
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption("MaxWidth", maxWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption("MaxHeight", maxHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand ? 1f : 0f); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand ? 1f : 0f); }

        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.TakePress(text); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.TakePress(text); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.TakePress(image == null ? "" : image.name); }
        public static bool Button(GUIContent content, params GUILayoutOption[] options) { return GUI.TakePress(content.text); }
        public static string TextField(string text, params GUILayoutOption[] options) { return GUI.TakeText(text); }
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.TakeText(text); }
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.TakeText(text); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return GUI.Pick(selected, texts); }
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) { return GUI.Pick(selected, texts); }
        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { if (func != null) func(id); return screenRect; }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, params GUILayoutOption[] options) { if (func != null) func(id); return screenRect; }
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8
    }

    public sealed class Event
    {
        private static readonly Event s_Repaint = new Event { type = EventType.Repaint };

        /// <summary>
        /// Always the same shared Repaint event, so code waiting for mouse or key events never sees
        /// one, and Use leaves it unchanged; in Unity this is the event OnGUI is handling, and Use
        /// marks it used.
        /// </summary>
        public static Event current { get { return s_Repaint; } }
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
        public void Use() { }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
        public Material material { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; } = Color.white;
        public TextAnchor anchor { get; set; }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = Color.gray;
    }
}
