/// <summary>
/// The player's control of the main player. Reset gives the control back to a standing player: a
/// dialogue, a novice guide step or a guide request starts from a main player that the player's
/// last input no longer moves. OnMoveSpeedChanged lets a move under way go on at the new speed.
/// </summary>
public static class ControlState
{
    public static void Reset()
    {
        MainPlayControl control = MainPlayControl.Instance;
        if (control == null)
            return;
        control.OnEventMoveDone(control.Position.x, control.Position.z);
    }

    public static void OnMoveSpeedChanged()
    {
        MainPlayControl control = MainPlayControl.Instance;
        if (control != null)
            control.OnEventMovedataChange();
    }
}
