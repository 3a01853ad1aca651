/*
 * Camp selection window. OpenSelectCampUI opens it through WindowControl. JoinCamp maps the
 * clicked button to a camp ID, sends a ChooseCamp packet, and closes the window in every case.
 */
using UnityEngine;
using MsgPacket;

public class SelectCampUI : MonoBehaviour
{

	// the camps
	public DisAbleButton[] camps = new DisAbleButton[4];

	// the instance
	public static SelectCampUI instance_;

	public static void OpenSelectCampUI()
	{
		WindowControl.ShowWindowWithCheckCoExist((int)WindowsType.WT_CAMPBUTTON);
	}

	void Awake()
	{
		instance_ = this;
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}

	private void JoinCamp(GameObject camp)
	{
		// if you've joined the camp
		if (MainPlayer.Instance.Camp <= 2)
		{
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.CAMP_JOINED_NOT_SELECT_OTHER_CAMP)));
		}
		else
		{
			using (MsgPacket.ChooseCamp packet = new MsgPacket.ChooseCamp())
			{
				int nCampID = 0;
				// The camps array order fixes the camp IDs. Any object that is not one of the
				// first three buttons maps to CT_ANGEL_SAC.
				if (camp == camps[0].gameObject)
				{
					nCampID = (int)CampType.CT_NO_CAMP;
				}
				else if (camp == camps[1].gameObject)
				{
					nCampID = (int)CampType.CT_MUMIAN;
				}
				else if (camp == camps[2].gameObject)
				{
					nCampID = (int)CampType.CT_HELL;
				}
				else
				{
					nCampID =(int)CampType.CT_ANGEL_SAC;
				}
				packet.SetCamp(nCampID);
				packet.Send();
			}
		}
		close();
	}

	void close()
	{
		this.gameObject.SetActive (false);
	}
}
