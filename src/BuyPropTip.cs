/*
 * Dialog for choosing how many of a store item to buy, with an on-screen digit keypad. Each frame
 * Update re-reads the input text, clamps it to MaxInput, recomputes the total cost and refreshes
 * the VIP discount line. The keypad methods go through inputNum, which edits the same input text
 * that Update parses. OnEnable resets the count to "1" and sets isClearInput, so the first keypad
 * digit replaces that default instead of appending to it. buy checks the stock limits and then
 * sends the purchase through MainPlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MsgPacket;

public class BuyPropTip : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel priceLabel;
	public UISprite iconSprite;
	public UILabel desLabel;
	public UIInput input;
	public UILabel useGoldLabel;
	public UISprite moneyIcon;
	public UISprite moneyCountIcon;
	public GameObject keyBoard;
	public GameObject VipScaleObject;
	public UILabel VipSaclePriceLabel;
	public int storeId;
	private int _price;
	private bool isClearInput;

	private int _inputNum = 1;
	private int MAX_BUY_NUM = 9999;
	private int MAX_INPUT_LENGTH = 4;
	public int max_input_;
	/// <summary>
	/// The setter caps values at MAX_BUY_NUM, so assigning 12000 stores 9999.
	/// </summary>
	public int MaxInput
	{
		get { return max_input_; }
		set {
			if (value > MAX_BUY_NUM)
			{
				value = MAX_BUY_NUM;
			}
			max_input_ = value;
		}
	}
	int goldNum;

	void Start()
	{
		input.maxChars = 3;
		input.validator += validator;
	}

	void Update()
	{
		// Text longer than four characters or above MaxInput snaps back to MaxInput. Empty text
		// counts as a quantity of 1 but is not written back into the field.
		if (string.Empty != input.text)
		{
			_inputNum = int.Parse(input.text);
			if (input.text.Length > MAX_INPUT_LENGTH || _inputNum > MaxInput)
			{
				_inputNum = MaxInput;
			}
			input.text = _inputNum.ToString();
		}
		else
		{
			_inputNum = 1;
		}
		goldNum = _inputNum * _price;
		if (goldNum.ToString() != useGoldLabel.text)
		{
			useGoldLabel.text = goldNum.ToString();
		}
		TryVipScale();
	}

	void OnEnable()
	{
		isClearInput = true;
		input.text = "1";
		TryVipScale();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public int price
	{
		set
		{
			_price = value;
			priceLabel.text = _price.ToString();
		}
	}

	public void TryVipScale()
	{

		if (!MainPlayer.Instance.storeData.ContainsKey(storeId))
		{
			return;
		}
		StoreReference storeRef = MainPlayer.Instance.storeData[storeId];
		// The discounted price is shown only when the VIP discount is open, the sale rate is not
		// 10000, and the item costs the IB currency type.
		if (MainPlayer.Instance.CheckVipDiscountOpen() && MainPlayer.Instance.GetIBAmountVipSale() != 10000 && storeRef.CostType == (int)CostType.CT_IB)
		{
			if (!VipScaleObject.activeSelf)
			{
				VipScaleObject.SetActive(true);
			}
			ShowVipScale();
		}
		else
		{
			if (VipScaleObject.activeSelf)
			{
				VipScaleObject.SetActive(false);
			}
		}
	}

	private void ShowVipScale()
	{
		// The rate is scaled by 10000 and rounded up, so 3 items at price 50 with a rate of 8500
		// give ceil(150 * 8500 / 10000) = ceil(127.5) = 128.
		VipSaclePriceLabel.text = System.Math.Ceiling(((float)_inputNum * _price * MainPlayer.Instance.GetIBAmountVipSale() / 10000f)).ToString();
	}
	public void buy()
	{

		StoreReference storeRef = MainPlayer.Instance.GetStoreRef(storeId);
		// The checks run in order: item sold out, count of zero or less, then too few left. A
		// store entry with limited_count 0 skips both stock checks.
		if (storeRef != null && storeRef.limited_count > 0 && storeRef.current_count == 0)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_NOTHING));
			return;
		}
		if (_inputNum <= 0)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_BUY_COUNT_ZERO));
			return;
		}
		if (storeRef != null && storeRef.limited_count > 0 && storeRef.current_count < _inputNum)
		{
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.SHOP_LOOT_REMAINDER_COUNT), storeRef.current_count));
			return;
		}
		MainPlayer.Instance.BuyStoreItem(storeId, _inputNum);

		gameObject.SetActive(false);
	}
	char validator(string currentText, char nextChar)
	{
		// Any character that is not a digit is returned as '\0', which the validator hook uses to
		// reject input.
		if (!Char.IsNumber(nextChar))
			nextChar = '\0';
		return nextChar;
	}

	void inputNum(int num)
	{
		if (isClearInput)
		{
			isClearInput = false;
			inputC();
		}
		// A digit is appended while the text is shorter than four characters or still below
		// MaxInput. Otherwise the player sees the max-quantity prompt.
		if (input.text.Length < MAX_INPUT_LENGTH || int.Parse(input.text) < MaxInput)
		{
			input.text += num.ToString();
		}
		else
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_INPUT_BUY_MAX_NUM));
		}
	}

	public void ShowKeyboard()
	{
		// With MaxInput of 1 there is nothing to type, so a prompt shows instead of the keypad.
		if (MaxInput == 1)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SHOP_INPUT_BUY_MAX_NUM_1));
		}
		else
		{
			keyBoard.SetActive(true);
		}
	}

	public void input0()
	{
		Debug.Log("input0");
		inputNum(0);
	}
	public void input1()
	{
		inputNum(1);
	}
	public void input2()
	{
		inputNum(2);
	}
	public void input3()
	{
		inputNum(3);
	}
	public void input4()
	{
		inputNum(4);
	}
	public void input5()
	{
		inputNum(5);
	}
	public void input6()
	{
		inputNum(6);
	}
	public void input7()
	{
		inputNum(7);
	}
	public void input8()
	{
		inputNum(8);
	}
	public void input9()
	{
		inputNum(9);
	}
	public void inputC()
	{
		input.text = string.Empty;
	}
	public void MaxClick()
	{
		// isClearInput is set so the next keypad digit replaces the maximum instead of being
		// appended to it.
		isClearInput = true;
		_inputNum = MaxInput;
		input.text = _inputNum.ToString();
	}
	public void inputD()
	{
		if (input.text.Length > 0)
		{
			input.text = input.text.Remove(input.text.Length - 1);
		}
	}
	public void closeKeyBoard()
	{
		keyBoard.SetActive(false);
	}
}
