/*
 * Holds update URL sets for outside and inside use, plus a pay-callback table keyed by account
 * type name. GetUpdateUrl reads the android entry of the outside set. GetPayCallBack looks up the
 * entry for the current GamePL.AccountType.
 */
using System;
using System.Collections.Generic;

public class UrlConfig
{
    public UrlConfig() { }
    public UpdateUrl outside { get; set; }
    public UpdateUrl inside { get; set; }
    public Dictionary<string, string> paycallback { get; set; }

    public String GetUpdateUrl()
    {
        // Throws NullReferenceException if outside was never set; neither inside nor the iOS
        // fields are read here.
        return outside.android;
    }
    public String GetPayCallBack()
    {
        string ret;
        // Returns null when the table is absent or has no key equal to the account type's
        // ToString().
        if (paycallback != null && paycallback.TryGetValue(GamePL.AccountType.ToString(), out ret))
        {
            return ret;
        }
        return null;
    }
}

public class UpdateUrl
{
    public UpdateUrl() { }
    public String android { get; set; }
    public String ios { get; set; }
    public String ios_app { get; set; }

    public String android_download { get; set; }
    public String ios_download { get; set; }
    public String ios_jb_download { get; set; }
}

public class PayCallBack
{
    public PayCallBack() { }
    public String uc { get; set; }
    public String op { get; set; }
    public String a360 { get; set; }
    public String lx { get; set; }
    public String js { get; set; }
    public String yx { get; set; }
    public String hw { get; set; }
    public String yyh { get; set; }
}
