/*
 * Server directory data: a list of groups, each with id, name and description, and each holding
 * servers with address, port, new and recommended flags and a state code.
 */
using System.Collections.Generic;

public class ServerList
{
    public ServerList() { }

    public List<ServerPart> parts { get; set; }
}

public class ServerPart
{
    public ServerPart() { }

    public int ID { get; set; }
    public string Name { get; set; }
    public string Desc { get; set; }

    public List<ServerItem> ServerList { get; set; }
}

public class ServerItem
{
    public ServerItem() { }

    public string Name { get; set; }
    public string IP { get; set; }
    public int Port { get; set; }
    public bool New { get; set; }
    public bool Recommend { get; set; }
    public int State { get; set; }
}
