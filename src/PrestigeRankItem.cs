/*
 * One row of the prestige ranking: rank, name, official title and reputation. A king's row shows
 * the official name in the rank column instead of a number.
 */
using UnityEngine;

public class PrestigeRankItem : MonoBehaviour {
	public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel officialLabel;
    public UILabel prestigeLabel;

    public void SetOfficialPosition(int rank,OfficialPosition official) {
        rankLabel.text = rank.ToString();
        nameLabel.text = official.name;
        officialLabel.text = MiscCountryConfig.GetOfficialName(official.op_id);
        prestigeLabel.text = official.reputation.ToString();
        Color color = new Color(0.0f, 0.0f, 0.0f);
        // For a king, the rank number passed in is replaced by the official name.
        if (MiscCountryConfig.IsKing(official.op_id)) {
            color = new Color(0.0f, 0.0f, 0.0f);
            rankLabel.text = MiscCountryConfig.GetOfficialName(official.op_id);
        }
        rankLabel.color = color;
        nameLabel.color = color;
        officialLabel.color = color;
        prestigeLabel.color = color;
    }
}
