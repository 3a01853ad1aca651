using System;

/// <summary>
/// Items shown from chat lines: another player's item, asked for by its link in a line.
/// </summary>
public partial class Chat
{
    /// <summary>Another player's item, shown in a tip when its link in a line is clicked.</summary>
    public class QueryEquip
    {
        public int playerSn;
        public ClientItem ci;
    }

    /// <summary>The item asked for by sendEquipRequest arrived (it, the tip's button kind).</summary>
    public static event Action<QueryEquip, int> OnQueryEquip;

    /// <summary>The item asked for arrived.</summary>
    public void ReceiveEquip(int playerSn, ClientItem item, int buttonType)
    {
        if (item == null)
            return;
        QueryEquip qe = new QueryEquip();
        qe.playerSn = playerSn;
        qe.ci = item;
        if (OnQueryEquip != null)
            OnQueryEquip(qe, buttonType);
    }
}
