using UnityEngine;

public partial class GameMessgeUI
{
    /// <summary>Templates of the floating gain prompt, one per EnumGamePromptType (the first serves the others).</summary>
    public GamePromptInfo[] promptInfoTemplates;

    /// <summary>Floats a gain prompt ("exp +10") up from the middle of the screen.</summary>
    public static void ShowGamePromptInfo(string msg, EnumGamePromptType type, float scale = 1f)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        PromptCount++;
        GameMessgeUI ui = Instance;
        if (ui == null || ui.promptInfoTemplates == null || ui.promptInfoTemplates.Length == 0)
            return;
        int index = (int)type;
        GamePromptInfo template = index < ui.promptInfoTemplates.Length && ui.promptInfoTemplates[index] != null
            ? ui.promptInfoTemplates[index] : ui.promptInfoTemplates[0];
        if (template == null)
            return;
        GameObject go = Object.Instantiate(template.gameObject) as GameObject;
        go.transform.parent = template.transform.parent;
        go.GetComponent<GamePromptInfo>().SetPrompt(msg, PromptCount, scale);
        Object.Destroy(go, GamePromptInfo.GAME_PROMPT_INFO_TIME / 1000f + 0.5f);
    }
}
