/*
 * Shows the win, fail or draw sprite for the last PVP result. OnPVPResult stores the result in a
 * static field before opening window 122, and OnEnable reads it.
 */
using UnityEngine;

public class PVPResultUI : MonoBehaviour {

	public GameObject spriteWin;
	public GameObject spriteFail;
	public GameObject spriteDraw;
	private static int result = (int)PVPResult.win;

	public static void OnPVPResult(int r)
	{
		result = r;
		WindowControl.ShowWindowWithCheckCoExist(122, false, true, true);
	}

	void OnEnable()
	{
		switch(result)
		{
		case (int)PVPResult.win:
			spriteWin.SetActive(true);
			spriteFail.SetActive(false);
			spriteDraw.SetActive(false);
			break;
		case (int)PVPResult.fail:
			spriteWin.SetActive(false);
			spriteFail.SetActive(true);
			spriteDraw.SetActive(false);
			break;
		case (int)PVPResult.draw:
			spriteWin.SetActive(false);
			spriteFail.SetActive(false);
			spriteDraw.SetActive(true);
			break;
		// Any other value leaves the sprites as they were.
		default:
			break;
		}
	}
}
