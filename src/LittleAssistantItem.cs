/*
 * Shows one helper-task row built from an AssistConfig: its name, required level and up to four
 * reward names with star ratings, or the config comment when there are no rewards. SetItem also
 * fetches the action registered in AssistActionContainer under the config's AType. It enables the
 * go-to button only once the player's level reaches the config level. Clicked runs that action, if
 * there is one, and then logs the category and AType through MainPlayer.
 */
using UnityEngine;
using System.Collections.Generic;


public class LittleAssistantItem : MonoBehaviour {


    public UILabel lblBtnGoTo;
    public UIImageButton btnGoTo;

    System.Action action;
    public UILabel lblTaskDesc;
    public UILabel lbllevelDesc;
    public List<UILabel> lblAwardDescs;
    public List<UISprite> bigStars;
    public List<UISprite> smallStar1;
    public List<UISprite> smallStar2;
    public List<UISprite> smallStar3;
    public List<GameObject> allDescrib;
    public UILabel comment;
    public string bigStarBlackPath = "star2";
    public string bigStarLightPath = "star3";
    /// <summary>
    /// White (1,1,1) tint for unlit small stars, which leaves the sprite's own colours; light_ is
    /// the orange tint for lit ones.
    /// </summary>
    private Color black=new Color(1f,1f,1f);
    private Color light_ = new Color(0.98039216f,0.5529412f,0.023529412f);
    AssistConfig config_;
    void Awake()
    {
        lblBtnGoTo.text = ErrorCodes.GetText(ErrorCodes.COMMON_BUTTON_GO_TO_LABEL);
    }
    public void SetItem(AssistConfig config)
    {
        config_ = config;
        // Every description block is moved to the origin and hidden, so a reused row keeps nothing
        // from its previous config.
        foreach (var des in allDescrib)
        {
            des.transform.localPosition = new Vector3(0, 0, 0);
            des.SetActive(false);
        }
        comment.gameObject.SetActive(false);
        lblTaskDesc.text = config.Name;
        lbllevelDesc.text = "LV " + config.Level;
        if (config.outputs.Count == 0)
        {
            comment.text = config.Comment;
            comment.gameObject.SetActive(true);
        }
        // Counts the rewards shown after the first one; the offsets below depend on it.
        int count=0;
        for (int i = 0; i < config.outputs.Count; i++)
        {


            // Rewards with no item reference are skipped, stay hidden and are not counted. Slots
            // stay tied to output positions, so a skipped reward leaves a gap instead of moving
            // later rewards up.
            ItemReference itemRef1 = Global.item_mgr.GetReference(config.outputs[i].ItemId);
            if (itemRef1 != null)
            {
                lblAwardDescs[i].text = itemRef1.Name;
            }
            else
            {
                continue;
            }
            allDescrib[i].SetActive(true);
            var star = config.outputs[i].stars;
            // The first reward changes big-star sprite names. With stars = 3 and five big stars,
            // sprites 0-2 get bigStarLightPath and sprites 3-4 get bigStarBlackPath. Later rewards
            // recolour small stars instead.
            if (i == 0)
            {
                for (int j = 0; j < bigStars.Count; j++)
                {
                    if (j < star)
                    {
                        bigStars[j].spriteName = bigStarLightPath;
                    }
                    else
                    {
                        bigStars[j].spriteName = bigStarBlackPath;
                    }
                }
            }
            else
            {
                for (int j = 0; j < smallStar1.Count; j++)
                { 
                    // i picks the small-star list for rewards 2 to 4; any output past index 3
                    // matches no case and gets no stars.
                    switch(i)
                    {
                        case 1:
                            if (j < star)
                            {
                                smallStar1[j].color = light_;
                            }
                                 else
                            {
                                smallStar1[j].color = black;
                            }
                            break;
                            case 2:
                            if (j < star)
                            {
                                smallStar2[j].color = light_;
                            }
                                 else
                            {
                                smallStar2[j].color = black;
                            }
                            break;
                            case 3:
                            if (j < star)
                            {
                                smallStar3[j].color = light_;
                            }
                                 else
                            {
                                smallStar3[j].color = black;
                            }
                            break;
                    }
                   
                }
                count++;
            }

        }
        // With one extra reward, block 1 moves down 25. With two, blocks 1 and 2 each move down
        // 13. With none or three, every block stays at the origin.
        if (count == 1)
        {
            allDescrib[1].transform.localPosition = new Vector3(0, -25, 0);
        }
        else if (count == 2)
        {
            allDescrib[1].transform.localPosition = new Vector3(0, -13, 0);
            allDescrib[2].transform.localPosition = new Vector3(0, -13, 0);
        }
        // Null when nothing is registered for AType; Clicked then only logs.
        action = AssistActionContainer.GetAction(config.AType);

        // Below the required level the button is disabled, and the branch below turns the level
        // text red.
        if (MainPlayer.Instance.Level < config.Level)
        {
            btnGoTo.isEnabled = false;
        }
        else
        {
            btnGoTo.isEnabled = true;
        }

        if (btnGoTo.isEnabled)
        {
            lbllevelDesc.color = new Color(0.8980392f, 0.8784314f, 0.6784314f);
            lblBtnGoTo.color = new Color(1, 1, 1);
        }
        else
        {
            lbllevelDesc.color = new Color(1, 0, 0);
            lblBtnGoTo.color = new Color(1, 1, 1);
        }
    }
    public void Clicked()
    {
        if (action != null)
        {
            action();
        }
        // The log call runs even when no action is registered.
        MainPlayer.Instance.OperateAssistant2Log(config_.Categroy,config_.AType);
    }
}
