/// <summary>
/// ResourceManager: the error-code texts, read again after an update changed them.
/// </summary>
public static partial class ResourceManager
{
    static partial void ReloadErrorCodeTexts()
    {
        Preload(GameInitLoader.ErrorCodesPath, (context, res) => LanguageManager.OnErrorCodesFile((string)context));
    }
}
