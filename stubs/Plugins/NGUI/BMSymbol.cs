// Replaces NGUI 2.x BMSymbol: one symbol of a bitmap font, a character sequence drawn as a sprite.
public class BMSymbol
{
    /// <summary>The text that is replaced by the sprite.</summary>
    public string sequence;

    /// <summary>The name of the sprite in the font's atlas.</summary>
    public string spriteName;
}
