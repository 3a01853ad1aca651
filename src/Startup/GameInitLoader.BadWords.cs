/// <summary>
/// GameInitLoader: the words the chat masks, one a line.
/// </summary>
public partial class GameInitLoader
{
    partial void LoadBadWords()
    {
        Load(BadWordPath, text => Global.chatBadWord_.Load(text));
    }
}
