/// <summary>
/// Hooks of a window that WindowControl opens. GetDefineID gives the define id the window is also
/// known by (0 when it has none of its own). A window class may also declare
/// "public static void Initialize()": GameManager calls it once at start, before any window
/// is open, so the class can subscribe to the events that open it.
/// </summary>
public interface IUIEntry
{
    int GetDefineID();
}
