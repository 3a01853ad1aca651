using UnityEngine;

/// <summary>
/// One cell of the guild prayer wheel (GroupPray): the icon of the item the cell gives, and the
/// mark that runs round the wheel and stops on the prize.
/// </summary>
public class MazeItem : MonoBehaviour
{
    public UISprite Icon;
    public GameObject Mark;

    /// <summary>The icon's sprite name (of the wheel's atlas).</summary>
    public string IconName
    {
        get { return Icon != null ? Icon.spriteName : string.Empty; }
        set
        {
            if (Icon != null)
                Icon.spriteName = value;
        }
    }

    /// <summary>Whether the running mark is on this cell.</summary>
    public bool MarkDisplay
    {
        get { return Mark != null && Mark.activeSelf; }
        set
        {
            if (Mark != null)
                Mark.SetActive(value);
        }
    }
}
