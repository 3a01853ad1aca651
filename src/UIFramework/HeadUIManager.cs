/// <summary>The heads (name and HP bar) drawn over roles.</summary>
public static class HeadUIManager
{
    public const string HeadUIPrefab = "HeadUI";

    /// <summary>Loads the head prefab before a game scene starts; a missing prefab is reported.</summary>
    public static void PreloadHeadUI()
    {
        UIManager.LoadUIPrefab(HeadUIPrefab);
    }
}
