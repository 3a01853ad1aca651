/*
 * Shows one level-fund reward row with the required level, the reward value and a state sprite.
 * The sprite is picked from three choices: one when the required level is above the player's
 * level, and otherwise one of two depending on IsLevelFundAward.
 */
using UnityEngine;

public class FundAwardItem : MonoBehaviour {
	public UILabel levelLabel;
	public UILabel countLabel;
	public UISprite stateSprite;

	public void SetLevelFundItemInfo(LevelFundItemInfo info, int index) {
		levelLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.LEVEL_FUND_REACH_LEVEL_LABEL, info.level);
		countLabel.text = info.value.ToString();
		if (info.level > MainPlayer.Instance.Level) {
			stateSprite.spriteName = "dengjibuzu";
		}
		else {
			// IsLevelFundAward takes a 1-based position, so row index 0 checks entry 1.
			if (ActivityData.Instance.IsLevelFundAward(index + 1)) {
				stateSprite.spriteName = "yilingqu";
			}
			else {
				stateSprite.spriteName = "kelingqu";
			}
		}
	}
}
