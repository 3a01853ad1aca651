/*
 * Groups NGUI tab checkboxes and reports the selected one to another object. UpdateGroup sends
 * functionName with a button's name to eventReceiver for every checked button, so more than one
 * message goes out if several are checked.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/ButtonGroup")]
public class ButtonGroup : MonoBehaviour
{
	public GameObject eventReceiver;                            // 判定选择的接收响应对象
	public List<UITabCheckbox> buttons = new List<UITabCheckbox>();				// 按钮列表
	public string functionName = "OnActivate";					// 判定选择的接收响应函数

	void Start()
	{
	}

	void Update()
	{
	}

	// 响应按钮的状态变化
	public void UpdateGroup()
	{
		int bLength = buttons.Count;
		for (int i = 0; i < bLength; ++i)
		{
			UITabCheckbox button = buttons[i];
			if (button.isChecked)
			{
				eventReceiver.SendMessage(functionName, button.name, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// 控件内按钮的状态发生了变化
	public void ChangedHandler()
	{
		UpdateGroup();
	}

	// 通过按钮的名称切换选判定择状态
	public string selectedName
	{
		// Checks every button whose name equals the value but unchecks none of the others, then
		// reports the group through UpdateGroup.
		set
		{
			int bLength = buttons.Count;
			for (int i = 0; i < bLength; ++i)
			{
				UITabCheckbox button = buttons[i];
				if (button.name == value)
				{
					button.startsChecked = true;
					button.isChecked = true;
				}
			}
			UpdateGroup();
		}
	}
}
