/*
 * One row of the ranking list: rank, name and score labels, with the background sprite switched to
 * mark the main player's own row.
 */
using UnityEngine;

public class ContestRankItem : MonoBehaviour
{
    public UILabel rank_;
    public UILabel Name_;
    public UILabel record_;
    public UISprite BackgroundSprite;

    public void setItemValue(string rank, string name, string record, bool isHighlight)
    {
        // Returns without changing anything when rank, record or the Name_ label is null.
        if (rank == null || Name_ == null || record == null)
        {
            return;
        }

        rank_.text = rank;
        Name_.text = name;
        record_.text = record;
        if (isHighlight == true)
        {
            BackgroundSprite.spriteName = "btn3_up";
        }
        else
        {
            BackgroundSprite.spriteName = "youjianhengchangtiaodekuang";
        }
    }
}
