/*
 * Runs a window where the player donates either money or amount to their group. The two inputs
 * exclude each other, because editing one resets the other to zero, and both feed the same
 * group-money and contribution preview labels. OnEnable fills in defaults and the remaining-count
 * text, and the change handlers recompute the preview. The confirm handlers check the remaining
 * count, parse the input, call MainPlayer and close. Awake sets the static instance and OnDestroy
 * clears it, so Instance is null whenever no window exists.
 */
using UnityEngine;

public class GroupContribution : MonoBehaviour {
	private static GroupContribution instance_;
    public static GroupContribution Instance
    {
        get { return instance_; }
    }
	
	public UILabel LeftCount;
    public UILabel GroupMoneyLabel;
    public UILabel ContributionLabel;
    public UIInput MoneyInput;
    public UIInput AmountInput;

	private void Awake() {
		instance_ = this;
	}
	
	private void OnDestroy() {
		instance_ = null;
	}
	
	public static void OpenGroupContribution() {
		WindowControl.ShowWindowWithCheckCoExist(WindowType.GROUP_CONTRIBUTION, false, true, true);
	}

    /// <summary>
    /// Hides the window through the static instance that Awake sets, not through this.
    /// </summary>
    public void OnClose()
    {
        instance_.gameObject.SetActive(false);
    }
	
	private void OnEnable() {
		// The remaining count is the configured total minus the player's used count; for example,
		// a total of 3 with 1 used shows 2 of 3.
		LeftCount.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_CONTRIBUTE_COUNT), Global.config.groupConfig.GroupContributionCount - MainPlayer.Instance.GroupContributionCount, Global.config.groupConfig.GroupContributionCount);
        MoneyInput.text = "10000";
        AmountInput.text = "0";
        GroupMoneyLabel.text = MoneyInput.text;
        // Integer division truncates here; with the default 10000 money and a rate of 250, the
        // preview is 250.
        ContributionLabel.text = (int.Parse(MoneyInput.text) * Global.config.groupConfig.MoneyContributionRate / 10000).ToString();
	}

    private void OnMoneyConfirm()
    {
        // The count is checked before the input, so an exhausted count closes the window even when
        // the text is invalid.
        if (Global.config.groupConfig.GroupContributionCount == MainPlayer.Instance.GroupContributionCount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT, false, 0, 40, 1.5f);
            this.OnClose();
            return;
        }

        int money = 0;
        if (!int.TryParse(MoneyInput.text, out money))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_CONTRIBUTE_MONEY_PROMPT, false, 0, 40, 1.5f);
            return;
        }

        // Zero is rejected with the same prompt as unparseable text; any other parsed value is
        // sent as is.
        if (money != 0)
        {
            MainPlayer.Instance.GroupContributeMoney(money);
            this.OnClose();
            return;
        }

        GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_CONTRIBUTE_MONEY_PROMPT, false, 0, 40, 1.5f);
    }

    private void OnAmountConfirm()
    {
        if (Global.config.groupConfig.GroupContributionCount == MainPlayer.Instance.GroupContributionCount)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.OFFLINE_ARENA_NO_COUNT, false, 0, 40, 1.5f);
            this.OnClose();
            return;
        }

        int amount = 0;
        if (!int.TryParse(AmountInput.text, out amount))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_CONTRIBUTE_MONEY_PROMPT, false, 0, 40, 1.5f);
            return;
        }

        if (amount != 0)
        {
            // Under edition type 2 the donation waits for a confirmation box, and only the first
            // button sends it and closes the window; other editions send at once.
            if (Global.edition_type == 2)
            {
                string str = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_AMOUNT_CONFIRM), amount);
                MainPlayer.Instance.CostAmountReconfirm(str,
                    (CommonMsgBoxUI.CommonMsg om) =>
                    {
                        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                        {
                            MainPlayer.Instance.GroupContributeAmount(amount);
                            this.OnClose();
                        }
                    });
            }
            else
            {
                MainPlayer.Instance.GroupContributeAmount(amount);
                this.OnClose();
            }

            return;
        }

        GameMessgeUI.ShowPrompt(ErrorCodes.GROUP_CONTRIBUTE_MONEY_PROMPT, false, 0, 40, 1.5f);
    }

    public void OnMoneyInputChanged()
    {
        // Zeroes the other input so that only one currency is previewed at a time.
        this.AmountInput.text = "0";
        int groupMoney = 0;
        
        // A maxChars of 0 means no limit; longer text is cut to the limit before parsing, and
        // empty text counts as zero.
        if (MoneyInput.maxChars != 0 && MoneyInput.text.Length > MoneyInput.maxChars)
        {
            MoneyInput.text = MoneyInput.text.Substring(0, MoneyInput.maxChars);
        }

        if (MoneyInput.text.Length > 0)
        {
            groupMoney = int.Parse(MoneyInput.text);
        }

        GroupMoneyLabel.text = groupMoney.ToString();
        // Uses float math with rounding: a rate of 3 and 5000 money gives 1.5, shown as 2, where
        // the integer formula in OnEnable would give 1.
        float cont = ((float)Global.config.groupConfig.MoneyContributionRate / 10000) * groupMoney;

        groupMoney = Mathf.RoundToInt(cont);

        ContributionLabel.text = groupMoney.ToString();
    }

    public void OnAmountInputChanged()
    {
        this.MoneyInput.text = "0";
        int groupMoney = 0;

        if (AmountInput.maxChars != 0 && AmountInput.text.Length > AmountInput.maxChars)
        {
            AmountInput.text = AmountInput.text.Substring(0, AmountInput.maxChars);
        }

        if (AmountInput.text.Length > 0)
        {
            // Amount is first converted to group money by AmountGroupMoneyRate and then goes
            // through the same preview; for example, 5 amount at a rate of 100 shows 500 group
            // money.
            groupMoney = int.Parse(AmountInput.text) * Global.config.groupConfig.AmountGroupMoneyRate;
        }

        GroupMoneyLabel.text = groupMoney.ToString();
        float cont = ((float)Global.config.groupConfig.MoneyContributionRate / 10000) * groupMoney;

        groupMoney = Mathf.RoundToInt(cont);

        ContributionLabel.text = groupMoney.ToString();
    }
}
