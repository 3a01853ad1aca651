/// <summary>The editions (Global.edition_type, see EditionType) the login screen tells apart.</summary>
static partial class Global
{
    public enum E_Edition
    {
        Productice = EditionType.COMMON,
        Share = EditionType.CHINA,
        Korea = EditionType.KOREA,
    }
}
