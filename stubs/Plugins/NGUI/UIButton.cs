// Replaces NGUI 2.x UIButton: a button that is tinted while hovered or pressed (all of it is in
// UIButtonColor); the click itself reaches the object's own scripts as OnClick.
public class UIButton : UIButtonColor
{
}
