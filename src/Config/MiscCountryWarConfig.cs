/// <summary>
/// 国战: the war shop and the rule text.
/// </summary>
public class MiscCountryWarConfig : MiscProxyT<CountryWarConfig>
{
    public static CountryWarConfig config { get; private set; }

    /// <summary>
    /// Replaces the one static config shared by every caller. A value of another type throws
    /// InvalidCastException, and null clears the config so the getters fall back to 0 or null.
    /// </summary>
    public override void SetConfig(object cfg)
    {
        config = (CountryWarConfig)cfg;
    }

    public static int countryWarStoreCount
    {
        get { return config == null || config.Store == null ? 0 : config.Store.Length; }
    }

    public static CountryWarStoreConfig GetCountryWarStoreConfig(int index)
    {
        if (index < 0 || index >= countryWarStoreCount)
            return null;
        return config.Store[index];
    }

    /// <summary>
    /// Null before the config is loaded.
    /// </summary>
    public static CountryWarRule GetCountryWarRule()
    {
        if (config == null)
            return null;
        // Builds a new rule object on each call. Null text or awards are replaced by empty ones,
        // so callers need no null checks.
        CountryWarRule rule = new CountryWarRule();
        rule.des = config.RuleDes ?? string.Empty;
        rule.awards = config.RuleAwards ?? new int[0];
        return rule;
    }
}
