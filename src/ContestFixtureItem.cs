/*
 * One slot of the knockout bracket: a player label plus two fail flags that are always shown or
 * hidden together.
 */
using UnityEngine;

public class ContestFixtureItem : MonoBehaviour
{
    public UILabel PlayerLabel;
    public GameObject FailFlagObject1;
    public GameObject FailFlagObject2;

    /// <summary>
    /// Passing the default false also hides flags set earlier by SetFail.
    /// </summary>
    public void SetLabelInfo(string text, bool isfail = false)
    {
        PlayerLabel.text = text;
        FailFlagObject1.SetActive(isfail);
        FailFlagObject2.SetActive(isfail);
    }

    public void SetFail()
    {
        FailFlagObject1.SetActive(true);
        FailFlagObject2.SetActive(true);
    }
}
