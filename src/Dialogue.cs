/*
 * Nested dialogue data: each dialogue holds an ordered list of lines, each with an icon name, a
 * side flag and text.
 */
using System.Collections.Generic;

public class Dialogue
{
    public List<SingleDialogue> AllItems = new List<SingleDialogue>(); 
}

public class SingleDialogue
{
    public List<SingleDialogueItem> SingItems = new List<SingleDialogueItem>(); 
}

public class SingleDialogueItem
{
    public string Icon;
    public bool Left;
    public string text;
}
