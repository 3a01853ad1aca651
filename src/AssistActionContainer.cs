/*
 * Keeps a static registry that maps an integer category key to a parameterless action, so other
 * code can register a handler once and later run or fetch it by that key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

static class AssistActionContainer
{
    private static Dictionary<int, System.Action> actions = new Dictionary<int, System.Action>();

    public static void RegAction(int categoryType, Action act)
    {
        // Dictionary.Add throws on a duplicate key, so each key can be registered only once until
        // Clear runs.
        actions.Add(categoryType, act);
    }

    public static void Excute(int categoryType)
    {
        System.Action act;
        if (actions.TryGetValue(categoryType,out act))
        {
            if (act != null)
            {
                act();
            }
        }
    }

    public static System.Action GetAction(int categoryType)
    {
        System.Action act;
        if (actions.TryGetValue(categoryType, out act))
        {
            if (act != null)
            {
                return act;
            }
        }
        // Null comes back both for an unknown key and for a key registered with a null action.
        return null;
    }

    public static void Clear()
    {
        actions.Clear();
    }
}
