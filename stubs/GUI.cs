// Stand-in for UnityEngine's immediate-mode GUI (GUI, Event, GUIContent, GUISkin, GUIText,
// textures), written from the game's calls; not Unity. Nothing is rendered: each call is
// recorded in Host.Drawn with its screen rect, and Button answers the current mouse event.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, Repaint = 7, Used = 12, mouseDown = 0, mouseUp = 1 }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public int button;
        public Vector2 mousePosition;
        public Vector2 delta;
        public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove || type == EventType.MouseDrag; } }
        public void Use() { type = EventType.Used; }
    }

    // One thing GUI drew: its kind (Box, Label, DrawTexture, Button), screen rect and text or texture name.
    public struct Drawing
    {
        public string kind, text;
        public Rect rect;
        public override string ToString() { return kind + " '" + text + "' at " + rect.x + "," + rect.y; }
    }

    public static class GUI
    {
        // Origins of the open groups and scroll views; the mouse position is kept relative to the last.
        static readonly Stack<Vector2> origins = new Stack<Vector2>();
        static Vector2 origin;
        public static string tooltip { get; set; }

        static void Draw(string kind, Rect r, string text)
        {
            Host.Drawn.Add(new Drawing { kind = kind, text = text, rect = new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height) });
        }

        public static void Box(Rect position, string text) { Draw("Box", position, text); }
        public static void Label(Rect position, string text) { Draw("Label", position, text); }
        public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, image ? image.name : null); }

        public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text, null, null)); }
        /// <summary>
        /// Returns true on any mouse-up inside the rect, even without a matching mouse-down there,
        /// unlike Unity, which needs the press and the release both on the button.
        /// </summary>
        public static bool Button(Rect position, GUIContent content)
        {
            Draw("Button", position, content.text);
            Event e = Event.current;
            if (!position.Contains(e.mousePosition)) return false;
            if (!string.IsNullOrEmpty(content.tooltip)) tooltip = content.tooltip;
            if (e.type != EventType.MouseUp) return false;
            e.Use();
            return true;
        }

        public static void BeginGroup(Rect position) { Shift(position.x, position.y); }
        public static void EndGroup() { Unshift(); }
        /// <summary>
        /// No scrolling or clipping here: viewRect is ignored and the position passed in comes back
        /// unchanged, whereas Unity returns the position after the user's scrolling.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Shift(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }
        public static void EndScrollView() { Unshift(); }

        static void Shift(float x, float y)
        {
            origins.Push(origin);
            origin = new Vector2(origin.x + x, origin.y + y);
            Move(-x, -y);
        }
        static void Unshift()
        {
            Vector2 back = origins.Pop();
            Move(origin.x - back.x, origin.y - back.y);
            origin = back;
        }
        static void Move(float x, float y) { Event.current.mousePosition = new Vector2(Event.current.mousePosition.x + x, Event.current.mousePosition.y + y); }

        internal static void Reset() { origins.Clear(); origin = Vector2.zero; }
    }

    public class GUIContent
    {
        public string text, tooltip;
        public Texture image;
        public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
    }

    public class GUISkin : Object { }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }
}
