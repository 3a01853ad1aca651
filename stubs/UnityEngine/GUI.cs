// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout): keeps the colour; draws nothing.
namespace UnityEngine
{
    public class GUI
    {
        public static Color color { get; set; } = Color.white;
    }

    public class GUILayout
    {
        public static void Label(string text) { }
    }
}
