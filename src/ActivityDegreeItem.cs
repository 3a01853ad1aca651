/*
 * Shows one activity row (name, degree value, times done out of a maximum, finished icon) and, in
 * gotoOnClick, turns the comma-separated gotoOption string into a navigation action. The setters
 * store the numbers in the public fields as well as writing the labels, and the click handler
 * hides root before dispatching on the first field.
 */
using UnityEngine;

public class ActivityDegreeItem : MonoBehaviour 
{
    public UISprite bg;
    public UILabel labelName;
    public UILabel labelDegree;
    public UILabel labelTimes;
    public UISprite finishedIcon;

    // 数据
    public int id = 0;
    public int degree = 0;
    public int times = 0;
    public int timesMax = 0;

    public GameObject root = null;
    public string gotoOption = string.Empty;

    // 名字
    public void setName(string value)
    {
        labelName.text = value;
    }

    // 功勋
    public void setDegree(int value)
    {
        degree = value;
        labelDegree.text = value.ToString();
    }

    // 次数： times / timesMax
    public void setTimes(int times, int timesMax)
    {
        this.times = times;
        this.timesMax = timesMax;
        // Shown as "times/timesMax", e.g. 3 and 5 give "3/5".
        labelTimes.text = times.ToString() + "/" + timesMax.ToString();
    }

    // 完成状态
    public bool isFinish{ set { finishedIcon.gameObject.SetActive(value); } }

    /// <summary>
    /// gotoOption is split on commas and the first field picks the action, e.g. "5,mapID,x,z" walks
    /// to x,z on that map. int.Parse and float.Parse throw on a missing or non-numeric field; a
    /// failure on the first field happens before root is hidden, later ones after it.
    /// </summary>
    private void gotoOnClick()
    {
        Debug.Log("labelName.text=" + labelName.text);
        string[] ss = gotoOption.Split(',');
        int type = int.Parse(ss[0]);
        this.root.SetActive(false);
        switch (type)
        {
            case 1:// 打开窗口 winId
                int winId = int.Parse(ss[1]);
				int tab = 0;
				// The tab field is optional and defaults to 0; a negative tab skips opening any
				// window.
				if(ss.Length > 2)
				{
                	tab = int.Parse(ss[2]);
				}
                Debug.Log("ActivityDegreeItem winId=" + winId +", tab=" + tab);
                if (tab >= 0)
                {
                    switch (winId)
                    {
                        case (int)UIWindowName.BagUI:
                            MainPlayerUI.OpenBagUI();
                            break;
                        case (int)UIWindowName.ContestMainUI:
                            WindowControl.ShowWindowWithCheckCoExist(winId, true, true, true);
                            break;
						case (int)UIWindowName.MainActivityUI:
							// This branch needs a fourth field, the activity id passed to
							// OpenActivitysById.
							int tempid = int.Parse(ss[3]);
							ActivitysUI.OpenActivitysById(tempid);
							break;
                        default:
                            WindowControl.ShowWindowWithCheckCoExist(winId, true, true, true);
                            break;
                    }
                } 
                break;
            case 2:// 打开二级窗口 BtnType
                int funType = int.Parse(ss[1]);
                Debug.Log("ActivityDegreeItem funType=" + funType);
                // Opens the second-level function panel chosen by the button type in the second
                // field.
                FuncUI.ShowChild(funType);
                break;
            case 3://传送并打开窗口 activId
                int activId = int.Parse(ss[1]);
                QuickEnterUI.OpenActive(activId);
                break;
            case 4:
                int npcID = int.Parse(ss[1]);
                QuickEnterUI.OpenNPCChat(npcID);
                break;
            case 5:
                int mapID = int.Parse(ss[1]);
                float x = float.Parse(ss[2]);
                float z = float.Parse(ss[3]);
                AutoMove.Goto(x, z, mapID, false);
                break;
            case 6:
                int camp=MainPlayer.Instance.Camp;
                if (camp == -1)
                {
                    return;
                }
                break;

            default:
                break;
        }
    }
}
