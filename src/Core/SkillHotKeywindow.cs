using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill list the hot key bar is set from: the main player's learned skills besides the
/// normal attack, in slot order.
/// </summary>
public static class SkillHotKeywindow
{
    static List<SkillReference> ctrlList_;

    /// <summary>The hot key bar is to be drawn again (the skills or their levels changed).</summary>
    public static event Action HotKeyChanged;

    /// <summary>The skill at a position of the list; null past its end.</summary>
    public static SkillReference getListSkillReference(int pos)
    {
        if (ctrlList_ == null)
        {
            UpdateCtrlLists();
        }
        if (pos < 0 || pos >= ctrlList_.Count)
        {
            return null;
        }
        return ctrlList_[pos];
    }

    /// <summary>Reads the list again from the main player's skills.</summary>
    public static void UpdateCtrlLists()
    {
        List<SkillReference> list = new List<SkillReference>();
        MainPlayer player = MainPlayer.Instance;
        ClientSkill[] skills = player != null ? player.GetSkillArray() : null;
        if (skills != null)
        {
            // Slot 0 is the normal attack, which has no hot key.
            for (int i = 1; i < skills.Length; ++i)
            {
                if (skills[i] != null && skills[i].reference != null)
                {
                    list.Add(skills[i].reference);
                }
            }
        }
        ctrlList_ = list;
    }

    /// <summary>Tells the hot key bar to draw itself again.</summary>
    public static void UpdateHotKey()
    {
        if (HotKeyChanged != null)
        {
            HotKeyChanged();
        }
    }
}
