/// <summary>
/// GameManager: the language files' paths; the texts themselves are read by GameInitLoader.
/// </summary>
public partial class GameManager
{
    partial void InitLanguage()
    {
        LanguageManager.Init();
    }
}
