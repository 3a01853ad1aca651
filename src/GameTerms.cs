/// <summary>
/// Plain record of terms, privacy and fans_url strings.
/// </summary>
public class GameTerms
{
    public string terms;
    public string privacy;

    //增加粉丝群的url.传空则不显示粉丝群入口
    public string fans_url;
}
