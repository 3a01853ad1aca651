/*
 * Saved login records: a list of accounts, each with server name, region and server indexes and a
 * remember-password flag, plus the index field lastIndex_.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoginList
{
	public int lastIndex_ = 0;
	public List< LoginItem > Items = new List< LoginItem >();
}

public class LoginItem
{
    public string Account = string.Empty;
    public string Password = string.Empty;
	public string SeverName = string.Empty;

	public int RegionIndex = 0;
    public int severndex = 0;
    public  bool RecordPassword = false;
}
