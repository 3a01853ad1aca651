/*
 * A selectable level-fund tier in which a static SelectedItem reference keeps at most one instance
 * selected. Setting Selected to true deselects the previous holder, records this item and raises
 * the static OnEventSelectedChanged with this item's LevelFundInfo. The border sprite follows the
 * flag. Clicks are ignored once the player's levelFundType is above zero.
 */
using UnityEngine;
using System;

public class FundItem : MonoBehaviour {
	public UILabel levelLabel;
	public UILabel amountLabel;
	public UISprite borderSprite;

    private static FundItem _SelectedItem = null;
	private bool _selected = false;
	private LevelFundInfo _info = null;

	public static Action<LevelFundInfo> OnEventSelectedChanged;

	public static FundItem SelectedItem {
		get {
            return _SelectedItem;
		}
	}

	// Use this for initialization
	void Start () {
	
	}

	void OnDestroy() {
		_info = null;
	}

	public LevelFundInfo levelFundInfo {
		get {
			return _info;
		}
	}

	public void SetLevelFundInfo(LevelFundInfo info) {
		_info = info;
		levelLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.LEVEL_FUND_STEP_LABEL, GlobalFun.getQualityLevelZh(info.type));
		amountLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.GOLD_AMOUNT, info.amount);
	}

	public bool Selected {
		set {
			if (_selected != value) {
				_selected = value;
				if (_selected && SelectedItem != this) {
                    if (null != SelectedItem)
                    {
                        // The old item is deselected through its own setter; because that sets
                        // false, it only hides the old border and raises no event.
                        _SelectedItem.Selected = false;
                    }
                    _SelectedItem = this;
					if (OnEventSelectedChanged != null) {
						OnEventSelectedChanged(_info);
					}
				}
				borderSprite.gameObject.SetActive(_selected);
			}
		}
		get {
			return _selected;
		}
	}

	void OnClick() {
		if (MainPlayer.Instance.levelFundType > 0) {
			return;
		}
		Selected = true;
	}
}
