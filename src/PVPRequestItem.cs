/*
 * One row for a pending PVP invitation: it keeps the inviter's serial number and name, shows the
 * formatted text, and on accept sends an agreement for that serial.
 */
using UnityEngine;

public class PVPRequestItem : MonoBehaviour {
	public UILabel lblPlayerName;
	private string playerName;
	private int playerSn = -1;

	public void SetItem(int playerSn, string playerName)
	{
		this.playerSn = playerSn;
		this.playerName = playerName;
		lblPlayerName.text = string.Format(ErrorCodes.GetText(ErrorCodes.PVP_REQUEST), playerName);
	}

	void OnAccept()
	{
		// -1 means SetItem has not run yet.
		if(playerSn != -1)
		{
			MainPlayer.Instance.PVPAgree(playerSn);
		}
	}
}
