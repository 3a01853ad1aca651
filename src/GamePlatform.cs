/*
 * Base MonoBehaviour for a channel platform, of which GamePL holds a single instance. Subclasses
 * must supply the account type, app key, setup, login window, exit and login strategy; the other
 * members default to doing nothing or returning false or empty. Channel parameters live in a
 * shared name-value collection that subclasses fill through InitParamDic or the Add methods and
 * that GamePL reads through GetParamString.
 */
using System;
using System.Collections.Specialized;
using UnityEngine;

abstract class GamePlatform : MonoBehaviour
{
    public abstract AccountType GetAccountType();

    public abstract string GetAppKey();
    public abstract void Setup();
    public abstract void ShowLoginWindow();
    public abstract void Exit();

    public abstract LoginStrategy CreateLoginStrategy(string IP, ushort port, string account, string pwd);
    /// <summary>
    /// LogOut clears this collection.
    /// </summary>
    protected NameValueCollection param_dic = new NameValueCollection();
    public void Awake()
    {
    }

    public virtual void LogOut()
    {
        param_dic.Clear();
    }

    //当进入游戏时向渠道定义埋点
    public virtual void PlayerLogin()
    {
    }
    public virtual void PlayerCreate(string name)
    {
    }

    public virtual bool ExitPage()
    {
        return false;
    }

    public virtual void PayAsyn(string order_id, int amount, int yuanbao, string server_id)
    {
    }

    public virtual void PayAsyn(string order_id, int amount, int yuanbao, string server_id, string[] tokens)
    {
    }

    protected void InitParamDic(string param_str)
    {
        // Parses query-style text: "UID=42&mode=a=b&x" gives uid=42 and mode=a=b. Names are
        // lower-cased, a value keeps everything after the first '=', items without '=' are
        // skipped, and a repeated name keeps its last value.
        string[] params_std = param_str.Split('&');
        foreach (string item in params_std)
        {
            int index = item.IndexOf("=");
            if (index < 0)
            {
                continue;
            }
            string name = item.Substring(0, index).ToLower();
            index = index + 1;
            string value = item.Substring(index, item.Length - index);
            param_dic[name] = value;
        }
    }

    protected void AddParamInt(string name, int value)
	{
		// Add appends to an existing name, and the collection then returns the values joined by
		// commas, so adding uid 5 twice reads back as "5,5".
		param_dic.Add(name, value.ToString());
	}

	protected void AddParamString(string name, string value)
	{
		param_dic.Add(name, value);
	}

	public int GetParamInt(string name)
	{
		// Missing, empty or unparsable values give 0, because TryParse leaves result at 0 on
		// failure; "5,5" from a repeated Add also reads as 0.
		string str = param_dic[name];
		if (string.IsNullOrEmpty(str))
		{
			return 0;
		}
		
		int result = 0;
		int.TryParse(param_dic[name], out result);
		return result;
	}

	public string GetParamString(string name)
	{
		return param_dic[name];
	}

    public virtual string GetADID()
    {
        return string.Empty;
    }

    public virtual AccountType GetPayChannel()
    {
        // By default reports the active platform's account type through GamePL.
        return GamePL.AccountType;
    }
}
