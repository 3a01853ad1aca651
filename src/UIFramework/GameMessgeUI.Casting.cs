public partial class GameMessgeUI
{
    public CastingBar castingBar;

    /// <summary>Stops the casting bar (an item use finished).</summary>
    public static void EndCasting()
    {
        GameMessgeUI ui = instance_;
        if (ui != null && ui.castingBar != null)
            ui.castingBar.stopCast();
    }
}
