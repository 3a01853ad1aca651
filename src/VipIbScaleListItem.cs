/*
 * Fills two labels with each decimal digit prefixed by "LY": the level as given (12 gives LY1LY2),
 * and the scale divided by 100 with dots between digits (9500 gives LY9.LY5).
 */
using UnityEngine;

class VipIbScaleListItem : MonoBehaviour
{
	public UILabel VipLevelLabel;
	public UILabel VipScaleLabel;

	public void SetInfo(int vipLevel, int Scale)
	{
		string levelstring = string.Empty;
		do
		{
			levelstring = "LY" + vipLevel%10 + levelstring;
			vipLevel = vipLevel/10;
		} while (vipLevel != 0);
		VipLevelLabel.text = levelstring;

		levelstring = string.Empty;
		Scale = Scale/100;
		levelstring = levelstring + "LY"+Scale%10;
		Scale = Scale/10;
		for (; Scale > 0; Scale = Scale/10)
		{
			levelstring = "LY" + Scale % 10 + "." + levelstring;
		}

		VipScaleLabel.text = levelstring;
	}

}
