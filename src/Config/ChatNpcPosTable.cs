using System;

/// <summary>
/// One row of the chat NPC table: the NPC a function sends the player to talk to.
/// </summary>
public class ChatNpcPosReference : PropDefine
{
    [EditorAttribute("ID,40")]
    public int ID;

    [EditorAttribute("NPC,60")]
    public int NpcId;

    [EditorAttribute("说明,200")]
    public string Comment;

    public override void LoadReference(ResourceUtilReader resource_reader)
    {
        Int32.TryParse(resource_reader.GetValueByCol("ID"), out this.ID);
        Int32.TryParse(resource_reader.GetValueByCol("NpcId"), out this.NpcId);
        this.Comment = resource_reader.GetValueByCol("Comment");
    }
}

public class ChatNpcPosReferenceManager : ReferenceManager<ChatNpcPosReference>
{
    public override string TableName { get { return "ChatNpcPosReference"; } }
    protected override int GetID(ChatNpcPosReference r) { return r.ID; }
}

/// <summary>
/// The NPCs that functions send the player to (2: the NPC where a camp is chosen).
/// </summary>
public static class ChatNpcPosTable
{
    public static readonly ChatNpcPosReferenceManager mgr = new ChatNpcPosReferenceManager();

    /// <summary>
    /// False when the table has no NPC for the id.
    /// </summary>
    public static bool Get(int id, out int npc_id)
    {
        ChatNpcPosReference r = mgr.GetReference(id);
        npc_id = r == null ? 0 : r.NpcId;
        return r != null && r.NpcId != 0;
    }
}
