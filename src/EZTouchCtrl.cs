/*
 * On enable, deactivates the assigned ezJoy object if there is one; on disable, calls
 * UpdateJoyStick on MianFaceUI.instance_.
 */
using UnityEngine;

public class EZTouchCtrl : MonoBehaviour
{
	public GameObject ezJoy;

	private void OnEnable()
	{
		if ((bool)ezJoy)
		{
			ezJoy.SetActive(false);
		}
	}

	private void OnDisable()
	{
		MianFaceUI.instance_.UpdateJoyStick();
	}
}
