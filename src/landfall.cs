/*
 * These are NGUI interface components for chat and item tips. Chat names and message labels turn
 * clicks and hyperlinks into calls on ChatUI and Chat. CommonMsgBoxUI is a message box with one or
 * two buttons and an optional countdown, reached through a static instance that its own Awake
 * sets. CompareEquipTipUI fills two equipment panels side by side, and CompoundInputTip is a digit
 * keypad that keeps a typed quantity between 1 and a capped maximum.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.Specialized;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Holds data for one piece of chat text: name and source lengths, source text, equipment name,
/// item and player serials, tag, quality and start position. The srcLenght property reads and
/// writes srcLength_.
/// </summary>
internal class ChatTextData
{
				public ChatTextData ()
				{
				}

				private int name_length_;

				public int name_length {
								get { return name_length_; }
								set { name_length_ = value; }
				}

				private int srcLength_;

				public int srcLenght {
								get { return srcLength_; }
								set { srcLength_ = value; }
				}

				private string equipName_ = string.Empty;

				public string EquipName {
								get { return equipName_; }
								set { equipName_ = value; }
				}
				private string srcText_ = string.Empty;

				public string srcText {
								get { return srcText_; }
								set { srcText_ = value; }
				}
				private long item_sn_;

				public long ItemSn {
								get { return item_sn_; }
								set { item_sn_ = value; }
				}

				private int player_sn_;

				public int PlayerSn {
								get { return player_sn_; }
								set { player_sn_ = value; }
				}

				private int tag_;

				public int Tag {
								get { return tag_; }
								set { tag_ = value; }
				}

				public int quality_;
				public int quality {
								get { return quality_; }
								set { quality_ = value; }
				}
				public int startIndex;//字符串中的开始坐标
				public int index;
}

/// <summary>
/// Makes a player name in chat clickable, so that a click opens the ChatUI menu for that player.
/// </summary>
public class ChatmsgLists : MonoBehaviour
{
	int sn_;
	string name_ = string.Empty;
	public string PlayerName {
		get{ return name_;}
		// When the value is the local player's own name, name_ keeps its old value and the
		// collider is turned off, so nobody can open the menu on themselves. boxcollider_ must be
		// assigned before this runs.
		set{
			if(value != MainPlayer.Instance.Name)
			{
				name_ = value;
			}
			else
			{
				boxcollider_.enabled = false;
			}
		}
	}

	/// <summary>
	/// Write-only; OnClick passes this serial to ShowMenuList together with name_.
	/// </summary>
	public int playerSn{
		set{sn_ = value;}
	}
	public BoxCollider boxcollider_;
	void Start ()
	{

	}

	void OnClick()
	{
		// An unset or rejected name leaves name_ empty, so the click does nothing.
		if (!string.IsNullOrEmpty(name_))
		{
			ChatUI.msgSenderName = name_;
			ChatUI.ShowMenuList(sn_,name_);
		}
	}

	

	
}

/// <summary>
/// One chat message line, whose label may hold hyperlinks to items or player names.
/// </summary>
public class chatMsgObj : MonoBehaviour
{
	public UILabel label_;
    private int channels_;
	public int Channel
	{
		get{return channels_;}
		set{channels_ = value;}
	}
	/// <summary>
	/// Sets the label text and sizes the BoxCollider to the rendered height, scaled by the label's
	/// y scale. The collider is centred at half that height below the origin, so for a height of 60
	/// it gets center.y -30 and size.y 60 and spans y 0 to -60. Its x and z are left as they are.
	/// </summary>
	public void SetText(string text)
	{
			label_.text = text;
			Vector3 label_size = NGUIMath.CalculateRelativeWidgetBounds(label_.transform).size * label_.transform.localScale.y;
            Debug.Log("label size = " + label_size);
			                
			BoxCollider collider = this.gameObject.GetComponent<BoxCollider>();
			if(collider)
			{
				Vector3 center = collider.center;
				center.y = -label_size.y/2;
				collider.center = center;
				
				Vector3 size = collider.size;
				size.y = label_size.y;
				collider.size = size;
			}	
	}

	private NameValueCollection param_dic = new NameValueCollection();

	public void OnPressed()
	{
		// Finds the hyperlink under the last UICamera hit; clicks that miss every link return
		// here.
		string param = label_.GetHyperlinkAtPosition(UICamera.lastHit.point);
		if (string.IsNullOrEmpty(param))
		{
			return;
		}
		InitParamDic(param);
		if (string.IsNullOrEmpty(param_dic["name"]))
		{
			return;
		}
		// Keys are lower-cased by InitParamDic, but the name value is compared with its case kept.
		// int.Parse and long.Parse throw if playersn or itemsn is missing or not a number.
		if (param_dic["name"].Equals("chatitem"))
		{
			Chat.Instance.sendEquipRequest(int.Parse(param_dic["playersn"]),long.Parse( param_dic["itemsn"]),0);
		}
		else if(param_dic["name"].Equals("chatname"))
		{
			ChatUI.ShowMenuList(int.Parse(param_dic["playersn"]),
				param_dic["playername"]);
		}

	}
	void OnDrag()
	{
		// Tells ChatUI that the user dragged the chat list.
		ChatUI.Drag_end_Scroll = true;
	}
	/// <summary>
	/// Rebuilds param_dic from a query-style string. It splits on '&amp;' and cuts each piece at
	/// its first '='. Pieces without '=' are skipped, a repeated key keeps the last value, and a
	/// value may itself contain '='. For example, "Name=chatname&amp;playersn=12" gives
	/// name=chatname and playersn=12, and "a=b=c" gives a=b=c.
	/// </summary>
	protected void InitParamDic(string param_str)
	{
		param_dic.Clear();
		string[] param_list = param_str.Split('&');
		foreach (string per_param in param_list)
		{
			int flag = per_param.IndexOf("=");
			if (flag < 0)
			{
				continue;
			}
			string key = per_param.Substring(0, flag).ToLower();
			flag += 1;
			string value = per_param.Substring(flag, per_param.Length - flag);
			param_dic[key] = value;
		}
	}
}

public class CommonMsgBoxUI : MonoBehaviour {
	static CommonMsgBoxUI instance_ = null;
	/// <summary>
	/// Records the designed button positions, because CreateCommonMsgBox moves a lone button to x=0
	/// and has to restore them before the next layout.
	/// </summary>
	void Awake()
	{
		instance_ = this;

		om_ = new CommonMsg(ClickType.None,string.Empty);
		instance_.firstpos = instance_.firstbtn.transform.localPosition;
		instance_.secondpos = instance_.secondbtn.transform.localPosition;
	}
	public UILabel title;
	public UILabel msg;
	public UILabel firsttext;
	public UILabel secondtext;
	public GameObject firstbtn;
	public GameObject secondbtn;

	public enum ClickType
	{
		None,
		First,
		Second,
	}
	/// <summary>
	/// The result handed to the callback. Within this code inputmsg_ stays the empty string set in
	/// Awake.
	/// </summary>
	public struct CommonMsg
	{
		public ClickType ct_;
		public string inputmsg_;
		public CommonMsg(ClickType ct, string msg)
		{
			ct_ = ct;
			inputmsg_ = msg;
		}
	}
	public delegate void AsyncLoadCallBack(CommonMsg cm);
	private AsyncLoadCallBack callback;
	
	/// <summary>
	/// Shared by every click. Each handler overwrites ct_ and then passes it as a struct, so the
	/// callback receives a copy.
	/// </summary>
	public static CommonMsg om_;

	void OnDestroy()
	{
		instance_ = null;
	}

	private Vector3 firstpos;
	private Vector3 secondpos;
	/// <summary>
	/// Hides the loading indicator, then fills and shows the box. If the PATH_HINT window is
	/// already showing, it returns with nothing changed, so the earlier box and its callback stay.
	/// If there is no instance yet, it asks WindowControl to show the window, and the lines after
	/// that assume instance_ has been set.
	/// </summary>
	public static void CreateCommonMsgBox(AsyncLoadCallBack callback,string title, string msg, [Optional,DefaultParameterValue(null)]string firsttext, 
	                                      [Optional,DefaultParameterValue(null)]string secondtext, [Optional,DefaultParameterValue(0)]int time,[Optional,DefaultParameterValue(UIWidget.Pivot.Center)]UIWidget.Pivot pivot)
	{
		GameMessgeUI.DoLoading(false,false);
		if(WindowControl.CheckWindowShow((byte)WdID.PATH_HINT))
		{
			return;
		}
		if(!instance_)
		{
			WindowControl.ShowWindowWithCheckCoExist((byte)WdID.PATH_HINT);

		}
		if(!instance_.gameObject.activeInHierarchy)
		{
			instance_.gameObject.SetActive(true);
		}
		instance_.time_ = time;
		instance_.title.text = title;
		instance_.msg.text = msg;
		instance_.msg.pivot = pivot;
		// num counts the visible buttons. btn ends as the last visible one, and the first button
		// wins because it is handled second.
		int num = 0;
		GameObject btn = null;

		if(string.IsNullOrEmpty(secondtext))
		{
			instance_.secondtext.text = string.Empty;
			instance_.secondbtn.SetActive(false);
		}
		else
		{
			instance_.secondtext.text = secondtext;
			instance_.secondbtn.SetActive(true);
			instance_.secondbtn.transform.localPosition = instance_.secondpos;
			num++;
			btn = instance_.secondbtn;
		}

		if(string.IsNullOrEmpty(firsttext))
		{
			instance_.firsttext.text = string.Empty;
			instance_.firstbtn.SetActive(false);
		}
		else
		{
			instance_.firsttext.text = firsttext;
			instance_.firstbtn.SetActive(true);
			instance_.firstbtn.transform.localPosition = instance_.firstpos;
			num++;
			btn = instance_.firstbtn;
		}

		// With only firsttext given, num is 1 and btn is firstbtn, which is centred at x=0.
		if(num == 1)
		{
			Vector3 pos = btn.transform.localPosition;
			pos.x = 0;
			btn.transform.localPosition = pos;
		}		

		// A time above zero turns on the countdown label that Update drives. Zero or less means no
		// timeout.
		instance_.callback = callback;
		if(time > 0)
		{
			instance_.Timelable.enabled = true;	
		}
		else
		{
			instance_.Timelable.enabled = false;
		}
	}

	/// <summary>
	/// Hides the box before calling the callback with First. The callback is not cleared, but the
	/// inactive object no longer runs Update.
	/// </summary>
	void FirstClick()
	{
		Close();

		if(callback != null)
		{
			om_.ct_ = ClickType.First;
			callback(om_);
		}
		
	}

	/// <summary>
	/// Static and does nothing when no instance exists.
	/// </summary>
	public static void Close()
	{
		if(instance_)
		{
			instance_.gameObject.SetActive(false);
		}
	}

	[HideInInspector]
	public UILabel Timelable;
	private float time_;

	/// <summary>
	/// Counts down only while a callback, remaining time and an enabled label are all present. The
	/// label shows whole seconds cut down from the float, so a 5-second box shows 4 after its first
	/// frame.
	/// </summary>
	void Update()
	{
		if(this.callback == null)
			return;
		if(time_ <= 0)
			return;
		if(!Timelable.enabled)
			return;
		this.time_ -= Time.deltaTime;
		Timelable.text =string.Format(ErrorCodes.GetText(ErrorCodes.Time_Left),(int)this.time_);
		//计时结束运行回掉函数
		if(this.time_ <= 0)
		{
			om_.ct_ = ClickType.None;
			callback(om_);
			callback = null;
			Timelable.enabled = false;
			Close();
		}
	}

	void SecondClick()
	{
        Close();

		if(callback == null)
			return;
		om_.ct_ = ClickType.Second;
        callback(om_);
	}
}

/// <summary>
/// Compares two items side by side. The plain widgets show itemInfo2, the selected item in
/// CurItemInfo_. The Other widgets show itemInfo1, the worn item in showItem_.
/// </summary>
public class CompareEquipTipUI : MonoBehaviour
{

	public UISprite Icon;					
	public UILabel Name;					
	public UILabel Type;					
	public UILabel Bind;			
	public UISprite FrameIcon;
	public UILabel NeedLevel;
	public UILabel NeedOccupation;
	public UILabel Comment;
	public UILabel Score;
	public GameObject QualityEffect;

	public UISprite OtherIcon;					
	public UILabel OtherName;					
	public UILabel OtherType;					
	public UILabel OtherBind;			
	public UISprite FrameIcon1;
	public UILabel OtherNeedLevel;
	public UILabel OtherNeedOccupation;
	public UILabel OtherComment;
	public UILabel OtherScore;
	public GameObject OtherQualityEffect;

	public GameObject DragPanel;
	public GameObject DragContent;

	public TipBaseProperty tipBaseProperty;
	public TipBaseProperty tipBaseProperty1;

	public GameObject propertyContainer;
	public GameObject propertyContainer1;
	
	private int Offset = 18;
	void Awake()
	{

	}
	private ClientItem showItem_;	// 穿戴装备
	private int CurItemIndex_;		//装备列表中的位置 背包中位置
	private ClientItem CurItemInfo_;//选择的装备数据
	/// <summary>
	/// Does the same as UpdateEquipsInfo and differs only in the fixed panel position and clip
	/// range it uses for this view.
	/// </summary>
	public void UpdateEquipsInfoLookPlayer(ClientItem itemInfo1,ClientItem itemInfo2, int index,ClientItem[] playerEquip , string useType = "UseInBag")
	{
		CurItemIndex_ = index;
		showItem_ = itemInfo1;
		CurItemInfo_ = itemInfo2;

		SetUseType(useType);
		int a = UpdateEquipInfo(itemInfo2,Icon,Name,Bind,Type,NeedLevel,NeedOccupation,Comment,Score,FrameIcon,QualityEffect,tipBaseProperty,propertyContainer);
		int b =UpdateEquipInfo(itemInfo1,OtherIcon,OtherName,OtherBind,OtherType,OtherNeedLevel,OtherNeedOccupation,OtherComment,OtherScore,FrameIcon1,OtherQualityEffect,tipBaseProperty1,propertyContainer1);
		UIDraggablePanel panel = DragPanel.GetComponent<UIDraggablePanel>();
		
		// Only when the draggable panel has a UIPanel is the scroll reset and the fixed position
		// and clip applied.
		if (panel.panel) {
			panel.ResetPos();
			DragPanel.transform.localPosition = new Vector3(163.75f,-151f,0);
			panel.panel.clipRange = new Vector4(-8f,-27.5f,800f,331.2f);
		}
	}

	public void UpdateEquipsInfo(ClientItem itemInfo1,ClientItem itemInfo2, int index , string useType = "UseInBag")
	{
		CurItemIndex_ = index;
		showItem_ = itemInfo1;
		CurItemInfo_ = itemInfo2;
		
		SetUseType(useType);
		int a = UpdateEquipInfo(itemInfo2,Icon,Name,Bind,Type,NeedLevel,NeedOccupation,Comment,Score,FrameIcon,QualityEffect,tipBaseProperty,propertyContainer);
		int b =UpdateEquipInfo(itemInfo1,OtherIcon,OtherName,OtherBind,OtherType,OtherNeedLevel,OtherNeedOccupation,OtherComment,OtherScore,FrameIcon1,OtherQualityEffect,tipBaseProperty1,propertyContainer1);
		UIDraggablePanel panel = DragPanel.GetComponent<UIDraggablePanel>();;
		if (panel.panel) {
			panel.ResetPos();
			DragPanel.transform.localPosition = new Vector3(5.673004f,-1.064774f,-100f);
			panel.panel.clipRange = new Vector4(322.6f,-181.2f,800f,327.6f);
		}
	}
	
	/// <summary>
	/// Fills one panel from itemInfo and always returns 0. A name with 3 stars becomes "Name+3".
	/// The name colour uses the raw quality, while the frame and effect clamp a negative quality to
	/// 0.
	/// </summary>
	public int UpdateEquipInfo(ClientItem itemInfo,UISprite icon,UILabel name,UILabel bind,UILabel type,UILabel needLevel, 
	                           UILabel needOccupation,UILabel comment, UILabel score,UISprite frameIcon,GameObject qualityEffect, TipBaseProperty tipBaseProperty,GameObject propertyContainer)
	{
		icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemInfo.reference.IconFile));
		icon.spriteName = UIManager.GetUISprintname(itemInfo.reference.IconFile);
		if (itemInfo.stars >0)
		{
			name.text = itemInfo.reference.Name + "+" + itemInfo.stars;
		}
		else
		{
			name.text = itemInfo.reference.Name;
		}
		name.color = ItemReference.GetColorByQuality(itemInfo.quality);
		
		bind.text = itemInfo.IsBinded() ? ErrorCodes.GetText(ErrorCodes.EQUIP_BINDED) : ErrorCodes.GetText(ErrorCodes.EQUIP_NOT_BIND);
		
		type.text = ItemKindDisplay.GetItemKind3Name(itemInfo.reference.IK3);	
		
		int quality = itemInfo.quality;
		if (quality < 0)
		{
			quality = 0;
		}
		
		frameIcon.color = ItemReference.GetColorByQuality(quality);
		QualityIconEffect effect = qualityEffect.GetComponent<QualityIconEffect>();
		effect.SetQuality(quality);
		
		tipBaseProperty.SetEquipInfo(itemInfo);
		// The property block is moved down by 20 when TipBaseProperty reports exactly 3
		// properties.
		if (tipBaseProperty.numProperty == 3)
		{
			propertyContainer.transform.localPosition = new Vector3(0f,-20f,0f);
		}
		else
		{
			propertyContainer.transform.localPosition = Vector3.zero;
		}
		string[] holdEffects = itemInfo.GetHoldEffectDisplay();
		string[] qualityEffects = itemInfo.GetQualityEffectDisplay();
		string[] randomEffects = itemInfo.GetRandomEffectDisplay();
		List<string> suitEffects = MainPlayer.Instance.GetSuitPropertyDisplay(itemInfo);
		string str1 = string.Empty;
		// Builds NGUI colour-tagged text, where [RRGGBB] starts a colour and [-] ends it. The base
		// and quality sections are always written, random and set effects only when they have
		// entries, and the item comment comes last.
		str1 += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_BASE) + "[-]\n";
		str1 += "[FFFFFF]";
		for (int i = 0; i < holdEffects.Length; ++i)
		{
			str1 += "  " + holdEffects[i] + "\n";
		}
		str1 += "[-]\n";
		
		str1 += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_QUALITY) + "[-]\n";
		str1 += "[7D7D7D]";
		for (int i = 0; i < qualityEffects.Length; ++i)
		{
			str1 += "  " + qualityEffects[i] + "\n";
		}
		str1 += "[-]\n";
		
		if (randomEffects.Length > 0)
		{
			str1 += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_RANDOM) + "[-]\n";
			str1 += "[DB74C4]";
			for (int i = 0; i < randomEffects.Length; ++i)
			{
				str1 += "  " + randomEffects[i] + "\n";
			}
			str1 += "[-]\n";
		}
		
		//套装属性
		if (suitEffects.Count > 0)
		{
			str1 += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_SUIT) + "[-]\n";
			for (int i = 0; i < suitEffects.Count; ++i)
			{
				str1 += suitEffects[i] + "\n";
			}
		}
		
		
		str1 += "\n";
		str1 += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_COMMENT) + "[-]\n";
		str1 += "  " + itemInfo.reference.Comment;
		comment.text = str1;
		
		score.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_FIGHT_VALUE) + itemInfo.GetFightValue();
		
		return 0;
	}
	
	/// <summary>
	/// Hides the tip and equips CurItemInfo_ from slot CurItemIndex_, then shows the result code.
	/// Only on success does it close the TipControl, which must be on the same object.
	/// </summary>
	public void OnEquipItem()
	{
		gameObject.SetActive(false);
		int ret = MainPlayer.Instance.EquipItem(CurItemIndex_,CurItemInfo_.reference.IK3);
		GameMessgeUI.ShowPrompt(ret);
		
		if (ret == ErrorCodes.NONE)
		{
			TipControl ctrl = gameObject.GetComponent<TipControl>();
			ctrl.Close();			
		}
	}
	
	/// <summary>
	/// "UseInBag" shows the function buttons and the three other known values hide them. Any other
	/// string leaves them as they are.
	/// </summary>
	private void SetUseType(string type)
	{
		if (type == "UseInBag")
		{
			if (!FuncBtns.activeSelf)
			{
				FuncBtns.SetActive(true);
			}
		}
		else if (type == "UseInChat")
		{
			if (FuncBtns.activeSelf)
			{
				FuncBtns.SetActive(false);
			}
		}
		else if (type == "UseInQuickSell")
		{
			if (FuncBtns.activeSelf)
			{
				FuncBtns.SetActive(false);
			}
		}
		else if (type == "UseInStoreHouse")
		{
			if (FuncBtns.activeSelf)
			{
				FuncBtns.SetActive(false);
			}
		}
	}
	public GameObject FuncBtns;
	/// <summary>
	/// Posts the worn item, showItem_, into chat with the tag "b" and the slot index, then hides
	/// the tip.
	/// </summary>
	void OnDisplayItem()
	{
		if(null != showItem_)
		{
			ChatUI.DisplayItemInChat(showItem_,"b",CurItemIndex_);
		}
		
		gameObject.SetActive(false);
	}
} 

/// <summary>
/// A quantity keypad for one item. Digit buttons edit input.text, and Update re-reads that text
/// each frame into InputNum, clamped to MaxInput.
/// </summary>
public class CompoundInputTip : MonoBehaviour
{
	public  UILabel nameLabel;
    public UISprite iconSprite;
	public UILabel desLabel;
	public UIInput input;
	public UILabel itemTypeLabel;

    public GameObject target;
    public string functionName;
    public UILabel countLabel;

    private ClientItem _clientItem;
    public ClientItem clientItem
    {
        get { return _clientItem; }
    }
    
    private bool isClearInput = false;

    private int max_input_;
    /// <summary>
    /// Caps any value at MAX_BUY_NUM, so an item count of 12000 gives 9999.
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
    private int _inputNum = 1;
    public int InputNum
    {
        get { return _inputNum; }
    }
	private int MAX_BUY_NUM = 9999;
	/// <summary>
	/// Four digits, the length of MAX_BUY_NUM.
	/// </summary>
	private int MAX_INPUT_LENGTH = 4;

    void OnDestroy()
    {
        _clientItem = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Re-parses the text every frame, so the text must hold only digits. Text longer than four
        // characters or above MaxInput becomes MaxInput, and writing the number back drops leading
        // zeros, so "007" becomes "7". Empty text counts as 1 but stays empty.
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
    }

    //外部接口
	public void Show(ClientItem item)
	{
		_clientItem = item;
		// clientItem is set before the null check, so a null item clears it and leaves the rest
		// unchanged.
		if(item == null) return;
        
		// The first digit replaces the "1" already shown instead of being appended.
		isClearInput = true;
		_inputNum = 1;
		input.text = "1";
        // The item's count becomes the upper bound, clamped by the MaxInput setter.
        MaxInput = item.count;

        iconSprite.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
        iconSprite.spriteName = UIManager.GetUISprintname(item.reference.IconFile);

        countLabel.text = item.count.ToString();
		nameLabel.text = item.reference.Name;
		nameLabel.color = ItemReference.GetColorByQuality(item.reference.Quality);
		itemTypeLabel.text = GlobalFun.GetItemKind1Name(item.reference.IK1);
		itemTypeLabel.color = ItemReference.GetColorByQuality(item.reference.Quality);
        desLabel.text = item.reference.Comment;
		
		gameObject.SetActive(true);
				
	}
	
	public void Hide()
	{
		
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The digit buttons input0 through input9 each forward their own digit to inputNum.
	/// </summary>
	public void input0()
	{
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

	/// <summary>
	/// Resets the value to 1 and makes the next digit replace it.
	/// </summary>
	public void inputC()//清空
	{
		isClearInput = true;
		input.text = "1";
		_inputNum =1;
	}
	
	public void inputD()//删除
	{
		// Deleting the last digit leaves empty text, which Update reads as 1.
		if (input.text.Length > 0)
		{
			input.text = input.text.Remove(input.text.Length - 1);
		}
		
	}

    /// <summary>
    /// Also makes the next digit replace the shown maximum.
    /// </summary>
    public void MaxClick()//最大值
    {
        isClearInput = true;
        _inputNum = MaxInput;
        input.text = _inputNum.ToString();
    }
	
	//输入数量按键
	private void inputNum(int num)
	{
		// When not replacing, a digit is appended while the text is shorter than four characters
		// or its value is below MaxInput, and Update then clamps the result. With MaxInput 50, "5"
		// then 7 gives "57", which shows as "50". int.Parse runs only once the length reaches
		// four.
		if (isClearInput)
		{
			isClearInput = false;
			input.text = num.ToString();
		}
		else
		{	
            if (input.text.Length < MAX_INPUT_LENGTH
                || int.Parse(input.text) < MaxInput)
			{
				input.text += num.ToString();
			}
		}
	}

    /// <summary>
    /// Sends functionName to target, or to this object when target is null, with this gameObject as
    /// the argument, then closes. An empty functionName does nothing and the tip stays open.
    /// </summary>
    private void ButtonClick()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }

        if (null != target)
        {
            target.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            this.gameObject.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
        }

        Close();
    }
	
	public void Close()
	{
		gameObject.SetActive(false);
	}
}
