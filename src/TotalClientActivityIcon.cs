/*
 * Collapsible panel that gathers a set of RewardType icons. Each frame it sums their counts into a
 * badge and turns on the effect if any icon wants a mark. It also resizes the background to the
 * number of rows of active icons. Clicking toggles the panel and hides the mutually exclusive
 * objects. A mouse release or touch not on the UI closes it.
 */
using UnityEngine;

/// <summary>
/// 前端活动统计图标code
/// </summary>
public class TotalClientActivityIcon : MonoBehaviour
{
    public GameObject child;
    public GameObject effect;
    public UILabel Countlabel;
    public GameObject[] Mutexobjs;

    public RewardType[] Rewards;//活动和奖励图标
    public UIGrid grid;
    public UIGrid GridSelf;
    public Transform backTF_;
    public int CurrentLine;
    public int offeset = 10; 

    protected void Start()
    {
        // The panel exists only in a city world.
        gameObject.SetActive(World.IsCity());
        grid.Reposition();
    }

    //检查是否有红色感叹号
    protected void Update()
    {
        int count = 0;
        int RewardCount = 0;
        bool mark = false;

        for (int i = 0; i < Rewards.Length; ++i)
        {
            if (null == Rewards[i])
                continue;
            if (Rewards[i].IsTargetActive())
                RewardCount++;
            count += Rewards[i].GetCount();
            // Once one icon reports a mark, the rest are not asked.
            if (!mark && Rewards[i].ShowMark())
                mark = true;
        }

        effect.SetActive(mark);
        if (Countlabel.transform.parent)
        {
            if (count > 0)
            {
                Countlabel.transform.parent.gameObject.SetActive(true);
                Countlabel.text = count.ToString();
            }
            else
                Countlabel.transform.parent.gameObject.SetActive(false);
        }

        // Ceiling division of active icons by maxPerLine, for example 7 icons at 3 per line: 7 % 3
        // = 1, 7 / 3 = 2, plus 1 gives 3 rows; maxPerLine must be above zero.
        if (RewardCount % GridSelf.maxPerLine > 0)
        {
            RewardCount /= GridSelf.maxPerLine;
            RewardCount++;
        }
        else
        {
            RewardCount /= GridSelf.maxPerLine;
        }
     
        if (RewardCount != CurrentLine)
        {
            CurrentLine = RewardCount;
            Vector3 ChangeScale = backTF_.localScale;
            // Height is rows times cellHeight plus offeset, for example 3 × 80 + 10 = 250; it is
            // recomputed only when the row count changes.
            ChangeScale.y = CurrentLine * GridSelf.cellHeight + offeset;
            backTF_.localScale = ChangeScale;
        }
        // While UIManager reports a UI press the panel is left as it is.
        if (UIManager.isUIPressed())
            return;
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2) || Input.touchCount > 0)
            child.SetActive(false);
    }

    protected void OnClick()
    {
        child.SetActive(!child.activeSelf);
        // Opening the panel hides every active Mutexobjs entry; closing leaves them alone.
        if (child.activeInHierarchy)
            for (int i = 0; i < Mutexobjs.Length; ++i)
            {
                if (Mutexobjs[i].activeInHierarchy)
                {
                    Mutexobjs[i].SetActive(false);
                }
            }
    }
}
