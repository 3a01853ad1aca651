/// <summary>The floating damage numbers.</summary>
public static class DamageController
{
    public const string DamageUIPrefab = "DamageUI";

    /// <summary>Loads the damage-number prefab before a game scene starts; a missing prefab is reported.</summary>
    public static void PreloadDamageUI()
    {
        UIManager.LoadUIPrefab(DamageUIPrefab);
    }
}
