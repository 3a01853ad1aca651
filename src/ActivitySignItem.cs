/*
 * One day's entry in a sign-in list: clicking it opens a sign-in tip at the mouse for theDay_, and
 * setItemState sets the button, the closed and opened gem sprites, the claim marker and the
 * caption for one of three states.
 */
using UnityEngine;

public class ActivitySignItem : MonoBehaviour
{
	public UILabel dayLabel_;
	public UISprite gemBox_;
	public UISprite openGem_;
	public UIImageButton button_;
	public UILabel button_Label_;
	public GameObject canget_;
	public int theDay_;

	public enum SignInState
	{
		SignInOK = 0,
		NOSignIn,
		NOCondition,
	};

	void OnClick()
	{
		SignInTips.ShowSignInTips(Input.mousePosition, theDay_);
	}
	/// <summary>
	/// SignInOK and NOCondition disable the button; only NOSignIn enables it and shows the claim
	/// marker. NOCondition alone shows the closed box, and SignInOK alone uses the "got" caption.
	/// </summary>
	public void setItemState(SignInState state)
	{
		switch (state)
		{
			case SignInState.SignInOK:
				button_.isEnabled = false;
				gemBox_.gameObject.SetActive(false);
				openGem_.gameObject.SetActive(true);
			    canget_.gameObject.SetActive(false);
				button_Label_.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_GOT);
				break;
			case SignInState.NOSignIn:
				button_.isEnabled = true;
				gemBox_.gameObject.SetActive(false);
				openGem_.gameObject.SetActive(true);
				canget_.gameObject.SetActive(true);
				button_Label_.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_GET);
				break;
			case SignInState.NOCondition:
				button_.isEnabled = false;
				gemBox_.gameObject.SetActive(true);
				openGem_.gameObject.SetActive(false);
				canget_.gameObject.SetActive(false);
				button_Label_.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_GET);
				break;
		}
	}

}
