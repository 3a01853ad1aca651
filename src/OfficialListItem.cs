/*
 * Fills one official row with a name and an office title and colors both labels, using a different
 * color when the row's player_sn matches the local player's Sn.
 */
using UnityEngine;
using ProtoBuf;

public class OfficialListItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel officerLabel;

    public void SetOfficial(OfficialPosition op)
    {
        nameLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_PARENTHESES_NAME_LABEL, op.name);
        officerLabel.text = MiscCountryConfig.GetOfficialName(op.op_id);
        Color col = new Color(0.1764706f, 0.10980392f, 0f);
        if (op.player_sn == MainPlayer.Instance.Sn)
        {
            col = new Color(1f, 0f, 37f / 255f);
        }
        nameLabel.color = col;
        officerLabel.color = col;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
