/// <summary>
/// GameInitLoader: the language texts (error codes, constant strings, UI labels).
/// </summary>
public partial class GameInitLoader
{
    partial void LoadLanguage()
    {
        ResourceManager.ReloadErrorCode = false;
        Load(ErrorCodesPath, LanguageManager.OnErrorCodesFile);
        Load(StrDefPath, LanguageManager.OnStrDefFile);
        Load(UITextPath, LanguageManager.OnUIFile);
    }
}
