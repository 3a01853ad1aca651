using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;


public partial class ChatUI:MonoBehaviour
{
	public const int option_width_ = 160;
	public const int option_height_ = 325;
	private const int RECORD_PER_LINE_WIDTH = 55;			// 一行能显示的字数
	private const int INPUT_CONTENT_MAX = 60;						// 输入框最大输入量
	private const int CAN_ROLL_MAX = 17;						// 开始滚动的行数
	private const int CAN_ROLL_HEIGHT_MAX = 370; 	// 高度达到时开始滚动;
	
	private static ChatUI instance_;
	
	public ChatChannelCtrl[] checkButtons_;			// 频道状态UI
	public UILabel checkStateText_;								// 发言对象状态UI
	public UIInput inputbox_;											// 输入框
	public UICheckbox[] msgChecks_;										// 表情详细
	public GameObject chatMsgList_;  // 文字聊天记录框
	public chatMsgObj chatObject_;					// 聊天记录实例值  
	public Camera camera_;
	private int curChannel_ = 1;  // type of chat
	private string msgSenderName_ = string.Empty;	// 当前信息的发言者
	private long recvSn_;
	private int dealTextIndex_;
	
	private string oldChatOjbectName = string.Empty;
	private ArrayList  chatRecord_ = new ArrayList();			// 聊天记录
	
	
	// equip
	private ArrayList equipList_ = new ArrayList();		// 装备数据集合
	private int equipPages_;
	public UIGridChatMsgList chatMsgGrid_;  // 聊天信息显示list
	public UIGrid item_grid_;					// 物品区grid
	public ChatEquipItem chatItem_;				// 物品实例

	public GameObject privateInputWnd_;  	// 私聊界面
	public GameObject settingWnd_;   	// 设置
	public UIGrid optionGrid;						//排序
	public GameObject optionGroupInviteBtn;			// 强制的邀请
	public GameObject optionItem_;				// option菜单原形
	public GameObject nospeakItem_;			// end

	public UIPageScrollPanel pageScrollPanel_;			// 翻页滑动
	public UIGrid pageGrid_;										// 页码区
	public ChatPageIndexItem  pageObj_;
	private ArrayList pageIndexList_ = new ArrayList();
	
	public UIPageScrollPanel pageEquipScorllPanel_;			// 装备翻页区
	

	public GameObject subWndBgOfFaceOrItem_;		
	
	// 滚动区域
	public UIPanel panel_MsgList;  // 聊天信息列表
	public UIPanel panel_FaceList;	// 表情列表
	public UIPanel panel_EquipList; // 
	
	
		// 记录各频道的未读消息数
	private int  WorldCount;
	private int  privateCount;
	private int CampCount;
	private int GroupCount;
	private int TeamCount;
	private int SystemCount;
	public UILabel UnreadPrivateLabel;
	public UILabel UnreadCampLabel;
	public UILabel UnreadGroupLabel;
	public UILabel UnreadTeamLabel;

	private bool isComplete;
	private int op_curselectSn_ = -1;
	private string op_curSelectName_ = string.Empty;
	
	public void SetUnreadInfo()
	{
		SetChannelUnreadInfo( Chat.PRIVATE, false );
		SetChannelUnreadInfo( Chat.CAMP, false );
		SetChannelUnreadInfo( Chat.GROUP, false );
		SetChannelUnreadInfo( Chat.TEAM, false );
	}

	public void SetChannelUnreadInfo( int chat_type, bool needFresh = false )
	{
		if(chat_type == curChannel)
		{
			Chat.Instance.ClearUnreadCount( chat_type );

			if(!needFresh)
				return;
		}

		int _count = Chat.Instance.GetUnreadCount( chat_type );
	
		UILabel _label = null;
		switch ( chat_type )
		{
		case Chat.PRIVATE:
			_label = UnreadPrivateLabel;
			break;
			
		case Chat.TEAM:
			_label = UnreadTeamLabel;
			break;
			
		case Chat.GROUP:
			_label = UnreadGroupLabel;
			break;
			
		case Chat.CAMP:
			_label = UnreadCampLabel;
			break;
			
		default:
			break;
		}
		
		if( _label != null )
		{
			_label.transform.parent.gameObject.SetActive ( _count != 0);
			_label.text = _count.ToString();
		}
	}
	
	//check mouse drag end scroll
	private bool drag_end_scroll;
	public static bool Drag_end_Scroll {
		get{ return instance_.drag_end_scroll; }
		set{ instance_.drag_end_scroll = value; }
	}
	
	// 是否发送消息
	public static bool IsSend {
		get;set;
	}
	
	
	
	// 初始化
	void Awake()
	{
		//@Init UI
		inputbox_.defaultText = ErrorCodes.GetText(ErrorCodes.CHAT_PLEASE_INPUT_INFO_LABEL);
		checkStateText_.text = ErrorCodes.GetText(ErrorCodes.CHAT_WORLD_LABEL);
		
		instance_ = this;
	}

	// Use this for initialization
	void Start () 
	{
		if(settingWnd_.gameObject.activeInHierarchy)
		{
			settingWnd_.gameObject.SetActive(false);
		}	
		
		//init IsSend
		IsSend = true;
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}
	

	void UpdateMsg(MaintainChat chat, int type)
	{
		if (ChatMiddle.CheckBlackListInChat(chat.senderName))
		{
			return;
		}

		SetChannelUnreadInfo( type, false );

		AddChatRecord(chat, type);
	}


	private void OnSystemMsg( string content )
	{
		showChannelInfor( content );
	}


	public static void ChatAddSystemMsg( string content )
	{
		instance_.showChannelInfor( content );
	}
	
	// 当窗口打开的时候 调用
	void OnEnable()
	{
		if( instance_ != null )
		{	
			Chat.OnChatMessage += UpdateMsg;
			Chat.OnQueryEquip += OnShowTips;
			Chat.OnSystemChatMsg += OnSystemMsg;
			pageScrollPanel_.OnPageIndexChange += OnPageIndexChanges;
			pageEquipScorllPanel_.OnPageIndexChange += OnPageIndexChanges;
			ChangeChannel(Chat.Instance.LastMessageChannel);
			
			//default
			DestoryWnd();
			UpdateEquip();
			
			loadChatRecord();
			
			inputbox_.text = string.Empty;
			Drag_end_Scroll = false;
			isComplete = false;
			RollChatRecord(CAN_ROLL_HEIGHT_MAX);
			
			SetUnreadInfo();
		}	
	}
	
	
	void OnDisable()
	{
		if( instance_ != null )
		{
			Chat.OnChatMessage -= UpdateMsg;
			Chat.OnQueryEquip -= OnShowTips;
			Chat.OnSystemChatMsg -= OnSystemMsg;
			pageScrollPanel_.OnPageIndexChange -= OnPageIndexChanges;
			pageEquipScorllPanel_.OnPageIndexChange -= OnPageIndexChanges;
			MenuClear();
			ClearEquip();
			inputbox_.text = string.Empty;
			if(!string.IsNullOrEmpty(RecvName))
			{
				oldChatOjbectName = RecvName;
			}
			
			// 隐藏聊天记录
			foreach(chatMsgObj msg in chatRecord_)
			{
				msg.gameObject.SetActive(false);
				Destroy(msg.gameObject);
			}
			
			chatRecord_.Clear();
			
			WorldCount = 0;
			privateCount = 0;
			CampCount = 0;
			GroupCount = 0;
			TeamCount = 0;
			SystemCount = 0;
		}
	}
	
	#region Action

	// 点击发送按钮
	void OnSend()
	{
		string text = string.Empty;
		DestoryWnd();
		
		
		// 聊天内容为空
		if(string.IsNullOrEmpty(inputbox_.text))
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.CHAT_NOT_ALL_BLANK),false,0,40,1.5F);
			return;
		}

		if(RecvName == string.Empty && curChannel == Chat.PRIVATE)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.CHAT_NOT_SELECTED_PLAYER),false,0,40,1.5F);
			return;
		}
		
		if(curChannel == Chat.SYSTEM)
		{
			// 系统消息不允许发送
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.CHAT_SYSTEM_NOT_SEND),false,0,40,1.5F);
			return;
		}
		
		if (inputbox_.text[0] == '@')
		{
			string gmcmd = inputbox_.text.Replace('@', ' ').Trim();
			// GM command
			if (!GMCmdPreprocessor.Execute(gmcmd))
			{
				// normal server GM command
				Chat.Instance.SendGMMsg(gmcmd);
			}
			inputbox_.text = string.Empty;
			return;
		}

		text = inputbox_.text;
		if (Global.chatBadWord_.Match(text))
		{
			text = Global.chatBadWord_.Replace(text);
		}
		
		switch(curChannel)
		{
			case Chat.PRIVATE: 			// 私聊
				if (!ChatMiddle.CheckBlackListInChat(RecvName))
				{
					Chat.Instance.SendPrivateChat(RecvName, dealSendText(text));
				}
				else
				{
					// 您的消息被拒绝接收
					GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.RELATION_ADDED_BLACK),RecvName),false,0,40,1.5F);
				}
				break;
			default:								// 世界聊天以及其他频道聊天
				Chat.Instance.SendChat(curChannel, dealSendText(text),curChannel);
				break;
				
		}

		if(!Chat.Filter(curChannel))
		{
			Chat.SetChatFilter(curChannel, true);
		}
		

		inputbox_.text = string.Empty;
		IsSend = true;
		dealTextIndex_ = 0;
	}

	// 重新处理发送的文本
	//[b:装备名字 : 物品key  : quality : 品质index ]
	
	private string dealSendText(string text)
	{
		//控制发送的是 装备lode的名称 + key + quality;
		//正则表达式
		ClientItem citem;
		string discRegular = @"\[(\w+)\:(.{0,10})\:(\w+)\]";
		
		Regex regex  = new Regex(discRegular);
		Match match = regex.Match(text);
		
		while (match.Success)
		{
			//判断背包里面有没有存在
			for (int i = 0; MainPlayer.Instance.bagSize > i; i++ )
			{
				citem = MainPlayer.Instance.BagGetByIndex(i);
				if (citem != null)
				{
					if (match.Groups[1].Value.ToCharArray()[0] == 'b' && citem.reference.Name == match.Groups[2].Value && i == int.Parse(match.Groups[3].Value))
					{
						dealTextIndex_++;
						text = text.Replace(match.Groups[0].Value, "[" + MainPlayer.Instance.Sn + ":" + citem.reference.Name + ":" + citem.sn + ":" + citem.quality + ":" + dealTextIndex_ + "]");
					}
				}
			}
			
			for (int j = 0; MainPlayer.Instance.Equip.Length > j; j++)
			{
				citem = MainPlayer.Instance.Equip[j];
				if (citem != null)
				{
					if (match.Groups[1].Value.ToCharArray()[0] == 'e'&& citem.reference.Name == match.Groups[2].Value && j == int.Parse(match.Groups[3].Value))
					{
						dealTextIndex_++;
						text = text.Replace(match.Groups[0].Value,"[" + MainPlayer.Instance.Sn + ":" + citem.reference.Name + ":" + citem.sn + ":" + citem.quality + ":" + dealTextIndex_ + "]");
					}
				}
			}
			match = match.NextMatch();
			
		}
		return text;
	}

	//删除按钮
	void OnDelete()
	{
		string content = inputbox_.text;
		if(content != string.Empty)
		{
			content = content.Remove(content.Length -1);
			inputbox_.text = content;
		}
	}
	

	
	
	
	// 点击输入框
	void OnClick()
	{
		ClearWnd();
		MenuClear();

	}
	
	void OnPress(bool isPressed)
	{
	}
	
	// 表情界面
	void OnFace()
	{
		DestoryWnd(false,true,true,false);
		DisplayFaceBox();
	}
	
	void DisplayFaceBox()
	{
		// 如果装备界面显示，先关闭
		if((panel_EquipList.gameObject.activeInHierarchy))
			panel_EquipList.gameObject.SetActive(false);
		
		if(!(panel_FaceList.gameObject.activeInHierarchy))
		{
			subWndBgOfFaceOrItem_.SetActive(true);
			panel_FaceList.gameObject.SetActive(true);			// 显示背景			
			// 设置到最上层
			pageScrollPanel_.transform.localPosition = new Vector3(0,0,-4.0f);
			AddChatPageitem(3);			// 3页
		}
		else
		{
			subWndBgOfFaceOrItem_.SetActive(false);
			panel_FaceList.gameObject.SetActive(false);
		}
	}
	
	
	// 点击打开包包
	void OnBag()
	{
		DestoryWnd(false,true,true,false);
		ClearSelectedState();
		DisPlayBag();
	}	
	
	void DisPlayBag()
	{
		// 如果表情界面显示，先关闭
		if((panel_FaceList.gameObject.activeInHierarchy))
			panel_FaceList.gameObject.SetActive(false);
		
		if(!(panel_EquipList.gameObject.activeInHierarchy))
		{
			subWndBgOfFaceOrItem_.SetActive(true);
			panel_EquipList.gameObject.SetActive(true);			// 显示背景
			// 设置到最上层
			pageEquipScorllPanel_.transform.localPosition = new Vector3(0,0,-4.0f);
			AddChatPageitem(equipPages_);
		}

		else
		{
			subWndBgOfFaceOrItem_.SetActive(false);
			panel_EquipList.gameObject.SetActive(false);
		}
	}
	
	
	void OnShowSetting()
	{
		DestoryWnd(false,true,false);
		
		if(!(settingWnd_.gameObject.activeInHierarchy))
		{
			settingWnd_.gameObject.SetActive(true);
		}
		else
		{
			settingWnd_.gameObject.SetActive(false);
		}
	}
	
	
	// 表情界面，物品界面关闭
	void OnSubWindClose()
	{
		if((panel_EquipList.gameObject.activeInHierarchy))
			panel_EquipList.gameObject.SetActive(false);
		if((panel_FaceList.gameObject.activeInHierarchy))
			panel_FaceList.gameObject.SetActive(false);
		subWndBgOfFaceOrItem_.SetActive(false);
	}
	
	
	private void CtrlDisplayNumber (int chanel)
	{
		switch (chanel)
		{
			case Chat.PRIVATE:
			
				if (privateCount >= 20)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.PRIVATE)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					privateCount ++;
				}
				break;
			case Chat.WORLD:
				
				if (WorldCount >= 30)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.WORLD)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					WorldCount ++;
				}
				break;
				
				case Chat.CAMP : 
				
				
				if (CampCount >= 15)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.CAMP)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					CampCount ++;
				}
				break;
				case Chat.GROUP :  
				
				
				if (GroupCount >= 15)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.GROUP)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					GroupCount ++;
				}
				break;
				case Chat.TEAM: 
				
				
				if (TeamCount >= 15)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.TEAM)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					TeamCount ++;
				}
				break;
				
				case Chat.SYSTEM :
				if (SystemCount >= 30)
				{
					foreach(chatMsgObj msg in chatRecord_)
					{
						if (msg.Channel == Chat.SYSTEM)
						{
							msg.gameObject.SetActive(false);
							Destroy(msg.gameObject);
							chatRecord_.Remove(msg);
							break;
						}
					}
				}
				else
				{
					SystemCount ++;
				}
				break;
			default:
				break;
		}
	}



	
	#endregion

	#region pageIndex
	private ChatPageIndexItem ClonePageObj()
	{
		ChatPageIndexItem obj =  Instantiate(pageObj_) as ChatPageIndexItem;
		if (null == obj) return null;
		obj.transform.parent = pageObj_.transform.parent;
		obj.transform.localPosition = pageObj_.transform.localPosition;
		obj.transform.localScale = pageObj_.transform.localScale;
		obj.gameObject.SetActive(true);
		// 图片的精确调整
		obj.selectIcon_.MakePixelPerfect();
		obj.bgIcon_.MakePixelPerfect();
		obj.Selected = false;
		
		return obj;
	}

	private void AddChatPageitem(int count)
	{
		foreach(ChatPageIndexItem obj in pageIndexList_)
		{
			Destroy (obj.gameObject);
		}
		
		pageGrid_.enabled = false;			// 屏蔽无效排序	
		pageIndexList_.Clear();
		
		if (count < 2)
			return ;
		
		pageGrid_.Reposition();
		
		
		for (int i = 0 ; i<count ; i++)
		{
			ChatPageIndexItem obj = ClonePageObj();
			if (i == 0 )
			{
				obj. Selected = true;
			}
			pageIndexList_.Add(obj);
		}
		pageGrid_.enabled = true;
		pageGrid_.repositionNow = true;
	}
	
	
	// 翻页响应调用
	private void OnPageIndexChanges(int index)
	{
		if(index >=pageIndexList_.Count)
			return ;
		
		for( int i = 0; i< pageIndexList_.Count; i++)
		{
			ChatPageIndexItem obj = pageIndexList_[i] as ChatPageIndexItem;
			
			if(i == index)
			{
				obj.Selected = true;
			}
			else
			{
				obj.Selected = false;
			}
		}
	}
	#endregion
	
	
	// 输入框的文本
	public static string InputContent {
		get{
			return instance_.inputbox_.text;
		}
		set{
			if(instance_.inputbox_.text.Length <= INPUT_CONTENT_MAX)
			{
				instance_.inputbox_.text += value;
			}
		}
	}
	
	public static void SetInputContent(string text)
	{
		instance_.inputbox_.text = text;
	}


	
	#region equip
	
		// 外部设置装备数据
	public static void setEquipData(ClientItem item)
	{
		instance_.equipList_.Add(item);
	}
	
	
	
	#endregion
	
	#region static and public
	public static ChatUI Instance
	{
		get{ return instance_;}
	}
	
	// 改变频道按钮的显示
	public static void setCheckButtonState()
	{
		foreach (ChatChannelCtrl channel in instance_.checkButtons_)
		{
			// 改变确认按钮
			if(!channel.checkBox_.isChecked)
			{
				channel.Label_.color = new Color(198.0f/255, 177.0f/255, 133.0f/255);
			}
			else
			{
				channel.Label_.color = new Color(1.0f, 217.0f/255, 67.0f/255);
			}
		}
	}
		
	public static string msgSenderName
	{
		set{instance_.msgSenderName_ = value;}
		get{return instance_.msgSenderName_;}
	}

	
	public static int dealTextIndex
	{
		set{
			instance_.dealTextIndex_ = value;
			instance_.dealTextIndex_ ++;
			}
		get{return instance_.dealTextIndex_;}
	}

	#endregion
	
	#region Record
	private void loadChatRecord()
	{
		Chat.ForEach(AddChatRecord);
	}
	
	
	void AddChatRecord(MaintainChat chat, int type)
	{
		string text = string.Empty;
		
		if (ChatMiddle.CheckBlackListInChat(chat.senderName))
		{
			return ;
		}
		
		ChatMiddle.OnChatContent(chat, type, ref text);
		CtrlDisplayNumber(type);
		displayChatRecord(text, chat.senderName, chat.senderSN, type, chat.channelType);
	}
	
	private int getRealLenth(string str)
	{
		int  num = 0;
		string _str= string.Empty;
		int length = str.Length;
		for (int i = 0; i < length; i++ )
		{
			if (str [i] == '[' && i + 7 < length && str [i + 7] == ']')
			{
				i = i + 7;
			}
			else if (str [i] == '[' && i + 2 < length && str [i + 2] == ']' && str [i + 1] == '-')
			{
				i = i + 2;
			}
			else if (str [i] == '[' && i + 3 < length && str [i + 3] == ']')
			{
				if (str[i + 1] >= 'a' && str[i + 1] <= 'z' || str[i + 1] >= '0' && str[i + 1] <= '9')
				{
					num = num + 2;
					i = i + 3;
					continue;
				}
				else
				{
					_str += str [i];
				}
			}
			else
			{
				_str += str [i];

			}
			
		}
		return Encoding.Default.GetByteCount(_str) + num;
	}
	
	
	private void displayChatRecord(string content, string senderName, int sendserSn, int type, int channelType)
	{
		chatMsgObj obj =  Instantiate(chatObject_) as chatMsgObj;
		obj.Channel = type;
		obj.SetText(content);
		obj.label_.color = ChatMiddle.GetChannelColor(type);			// 偏色
		
		switch(curChannel)
		{
			
			// 世界
			case Chat.WORLD:
				obj.transform.parent = chatObject_.transform.parent;
				obj.transform.position = chatObject_.transform.position;
				obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				obj.gameObject.SetActive(true);
				break;
			
			// 私聊队伍阵营公会
			case Chat.TEAM:
			case Chat.GROUP:
			case Chat.CAMP:
			case Chat.PRIVATE:
				if(curChannel == channelType)
				{
					obj.transform.parent = chatObject_.transform.parent;
					obj.transform.position = chatObject_.transform.position;
					obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					obj.gameObject.SetActive(true);				
				}
				else
				{
					obj.transform.parent = chatObject_.transform.parent.parent;
					obj.transform.position = chatObject_.transform.position;
					obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					obj.gameObject.SetActive(false);
				}
				break;
	
		default:
				obj.transform.parent = chatObject_.transform.parent.parent;
				obj.transform.position = chatObject_.transform.position;
				obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				obj.gameObject.SetActive(false);
				break;
		}
		
		chatRecord_.Add(obj);
		
		chatMsgGrid_.repositionNow = true;
		RollChatRecord(CAN_ROLL_HEIGHT_MAX);
	}
	
	
	private void showChannelInfor(string content, int channeltype = Chat.SYSTEM)
	{
		MaintainChat chat = new MaintainChat();
		chat.content = string.Format("[ff0000]{0}[-]",content);
		chat.channelType = channeltype;
		chat.senderName = string.Empty;
		AddChatRecord(chat, channeltype);
	}

	
// 显示记录反向滚动
	private void RollChatRecord(int Height = CAN_ROLL_HEIGHT_MAX)
	{
		if(drag_end_scroll) return ;
		
		Vector3 bound = (NGUIMath.CalculateRelativeWidgetBounds(panel_MsgList.transform)).size;
		
		if(bound.y > Height)
		{
			Vector3 trans = panel_MsgList.transform.localPosition;
			Vector4 clip =  panel_MsgList.clipRange;
			float dis = bound.y - 197;
			clip.y =  dis < 0.0000001f ? dis: -dis;		// clip.y - dis
			trans.y = Mathf.Abs(dis) + 35.0f;  //- clip.y - dis
			panel_MsgList.transform.localPosition = trans;
			panel_MsgList.clipRange =  clip;
		}
	}
	
	private void ResetMsgList_Panel ()
	{
		Vector3 trans = panel_MsgList.transform.localPosition;
		Vector4 clip =  panel_MsgList.clipRange;
		clip.y = -215;		// clip.y - dis
		trans.y = 240;  //- clip.y - dis
		panel_MsgList.transform.localPosition = trans;
		panel_MsgList.clipRange =  clip;
	}
	
	
	public static void selectChannel(int chanel)
	{
		
		int LineNum = 0;
		foreach(chatMsgObj msg in instance_.chatRecord_)
		{
			msg.transform.parent = instance_.chatObject_.transform.parent;
			msg.transform.position = instance_.chatObject_.transform.position;
			msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			msg.gameObject.SetActive(true);
		}
		
		switch(chanel)
		{
			case Chat.PRIVATE:
				foreach(chatMsgObj msg in instance_.chatRecord_)
				{
					if(msg.Channel != Chat.PRIVATE)
					{
						msg.transform.parent = instance_.chatObject_.transform.parent.parent;
						msg.transform.position = instance_.chatObject_.transform.position;
						msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						msg.gameObject.SetActive(false);
	
					}
					else
					{
						LineNum ++;
					}
				}
				break;
			case Chat.CAMP: // 阵营
				foreach(chatMsgObj msg in instance_.chatRecord_)
				{
					if(msg.Channel != Chat.CAMP)
					{
						msg.transform.parent = instance_.chatObject_.transform.parent.parent;
						msg.transform.position = instance_.chatObject_.transform.position;
						msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						msg.gameObject.SetActive(false);
	
					}
					else
					{
						LineNum ++;
					}
				}
				break;
			case Chat.GROUP:
				foreach(chatMsgObj msg in instance_.chatRecord_)
				{
					if(msg.Channel != Chat.GROUP)
					{
						msg.transform.parent = instance_.chatObject_.transform.parent.parent;
						msg.transform.position = instance_.chatObject_.transform.position;
						msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						msg.gameObject.SetActive(false);
	
					}
					else
					{
						LineNum ++;
					}
				}
				break;
			case Chat.TEAM:
				foreach(chatMsgObj msg in instance_.chatRecord_)
				{
					if(msg.Channel != Chat.TEAM)
					{
						msg.transform.parent = instance_.chatObject_.transform.parent.parent;
						msg.transform.position = instance_.chatObject_.transform.position;
						msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						msg.gameObject.SetActive(false);
	
					}
					else
					{
						LineNum ++;
					}
				}
				break;
			case Chat.SYSTEM:
				foreach(chatMsgObj msg in instance_.chatRecord_)
				{
					if(msg.Channel != Chat.SYSTEM)
					{
						msg.transform.parent = instance_.chatObject_.transform.parent.parent;
						msg.transform.position = instance_.chatObject_.transform.position;
						msg.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						msg.gameObject.SetActive(false);
	
					}
					else
					{
						LineNum ++;
					}
				}
				break;
			default:
				break;
		}
		
		instance_.ResetMsgList_Panel();
		
		Transform trans = instance_.chatMsgGrid_.transform;
		if(LineNum++ >= CAN_ROLL_MAX)
		{
			instance_.chatMsgGrid_.transform.localPosition = new Vector3(trans.localPosition.x,(LineNum - CAN_ROLL_MAX) * 32,trans.localPosition.z);
		}
		else
		{
			instance_.chatMsgGrid_.transform.localPosition = new Vector3(trans.localPosition.x,0,trans.localPosition.z);
		}
		
		
		// 交给redposition，发现位置不改变的话 当load聊天记录时，遗留上babychat时的位置
		UIDraggablePanel draggablePanel = instance_.chatMsgList_.transform.parent.GetComponent<UIDraggablePanel>();
		if(draggablePanel)
		{
			draggablePanel.DisableSpring();
		}
		
		instance_.chatMsgGrid_.Reposition();
		
	
		// msgList Roll
		Drag_end_Scroll = false;
		instance_.RollChatRecord(CAN_ROLL_HEIGHT_MAX);
		instance_.SetChannelUnreadInfo(curChannel, true);
	}
	
	
	// 外部选择频道
	public static void setCheckChannel(int index, string name)
	{
		if(instance_ != null)
		{
			if(index == Chat.PRIVATE)
			{
				// check private name
				if(string.IsNullOrEmpty(RecvName))
				{
					// 与窗口关闭前的上一次名字相同
					if(!string.IsNullOrEmpty(instance_.oldChatOjbectName))
					{
						instance_.checkStateText_.text = instance_.oldChatOjbectName;
					}
					else
					{
						instance_.checkStateText_.text = ErrorCodes.GetText(ErrorCodes.CHAT_OBJECT_IS_WHO);
					}
				}
				else
				{
					instance_.checkStateText_.text = RecvName;
				}
			}
			else
			{
				instance_.checkStateText_.text = name;
			}

			instance_.checkStateText_.color = ChatMiddle.GetChannelColor(index);
			curChannel = index;
		}
	}
	
	public static void setPrivateChat(string rname)
	{
		if(instance_ != null)
		{
			instance_.checkStateText_.text = rname;
			RecvName = rname;	// 传递外部作用接受方
			instance_.ChangeChannel(Chat.PRIVATE);
			selectChannel(Chat.PRIVATE);
		}
	}
	
	// 频道类型
	public static int curChannel {
		get{return instance_.curChannel_;}
		set {instance_.curChannel_ = value;
		}
	}
	
	// 存储收方名字
	private static string recvName_ = string.Empty;
	public static string RecvName 
	{
		get{return recvName_;}
		set{recvName_ = value;}
	}

	// 记录接受者的SN，用于要求添加好友/屏蔽
	public static long RecvSn
	{
		get{return instance_.recvSn_;}
		set{instance_.recvSn_ = value; }
	}

	#endregion
	
	#region equipment
	// 更新装备
	private void UpdateEquip()
	{
		if(MainPlayer.Instance != null)
		{
			int index = 0;
			equipList_.Clear();					// 内部数据重置
			for(int i = 0; i < MainPlayer.Instance.Equip.Length; i ++)
			{
				if(MainPlayer.Instance.Equip[i] != null)
				{
					AddItem(MainPlayer.Instance.Equip[i],"e",i);
					index ++;
				}
			}
			
			for(int i = 0; i < MainPlayer.Instance.bagSize; i ++ )
			{
				if(MainPlayer.Instance.Bag[i] != null)
				{
					AddItem(MainPlayer.Instance.BagGetByIndex(i),"b",i);
					index ++;
				}
			}
			item_grid_.repositionNow = true;
			equipPages_ = index / 13 + 1;
			
			
			pageEquipScorllPanel_.PageCount = equipPages_;
		}
	}
	
	
	
	
	// 来验证是否超出限制charlength
	public static bool CheckInputLength(string tryStr)
	{
		int length = 0;
		string instr = InputContent;
		instr += tryStr;

		length = Encoding.Default.GetByteCount(instr);
		
		if(length <= INPUT_CONTENT_MAX)
			return true;
		else 
			return false;
	}
	
	


	// 清除数据
	private void ClearEquip()
	{
		
		foreach(ChatEquipItem item in equipList_)
		{
			if(item != null)
			{
				Destroy(item.gameObject);
			}
		}
		equipList_.Clear();
		
	}
	
	private void ClearSelectedState()
	{
		foreach (ChatEquipItem item in equipList_)
		{
			if (item.checkbox_.isChecked)
			{
				item.checkbox_.isChecked = false;
			}
		}
	}

	
	private void AddItem(ClientItem item ,string type , int tags)
	{
		if(item != null)
		{	
			
			ChatEquipItem tempObj =  Instantiate(chatItem_) as ChatEquipItem;
			tempObj.gameObject.SetActive(true);
			tempObj.SetContent(item,type, tags);
			tempObj.transform.parent = chatItem_.transform.parent;
			tempObj.transform.localPosition = chatItem_.transform.localPosition;
			tempObj.transform.localScale = chatItem_.transform.localScale;
			tempObj.Icon_. atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(tempObj.clientItem.reference.IconFile));
			tempObj.Icon_.spriteName= UIManager.GetUISprintname(tempObj.clientItem.reference.IconFile);
			equipList_.Add(tempObj);
		}
	}
	
#endregion
	
	
	private  void OnShowTips(Chat.QueryEquip qe ,int bt)
	{
		if(qe.ci.reference.IK1 == (int)ITEM_KIND.ITEM_KIND_DAOJU)
		{
			GameObject  itemTip =  MianFaceUI.ShowItemTip();
			ItemTipUI itu = itemTip.GetComponent<ItemTipUI>();
			itu.UpdateItemInfo(qe.ci,bt,"UseInChat");
			TipControl tc = itemTip.GetComponent<TipControl>();
			tc.SetTipPos(Input.mousePosition);
		}
		else
		{
			ClientItem _SameCategoryItem = MainPlayer.Instance.GetEquipByIK3FromEquips( qe.ci.reference.IK3);
			GameObject  itemTip = null;
			if(_SameCategoryItem != null)
			{
				itemTip =  MianFaceUI.ShowCompareEquipTip();
				CompareEquipTipUI eqt = itemTip.GetComponent<CompareEquipTipUI>();
				eqt.UpdateEquipsInfo( qe.ci,_SameCategoryItem,  bt ,"UseInChat"  );
			}
			else
			{
				itemTip =  MianFaceUI.ShowEquipTip();
				EquipTipUI eqt = itemTip.GetComponent<EquipTipUI>();
				eqt.UpdateEquipInfo(qe.ci,bt,"UseInChat");
			}
			TipControl tc = itemTip.GetComponent<TipControl>();
			tc.SetTipPos(Input.mousePosition);
		}
	}
	// end

	
	#region op
	public static void ShowMenuList( int sn, string playerName)
	{
		if(sn == MainPlayer.Instance.Sn || sn == 0 || sn == -1)
		{
			return ;
		}
		instance_.op_curselectSn_ = sn;
		instance_.op_curSelectName_ = playerName;
		instance_.nospeakItem_.SetActive(MainPlayer.Instance.IsKing);
		instance_.optionGroupInviteBtn.SetActive(GroupMemberType.IsHaveCompetence(MainPlayer.Instance.GroupType));
		// 重新排序
		instance_.optionGrid.repositionNow = true;

		// 设置option出现位置
		float checknum = 0;
		Vector3 pos = Input.mousePosition;
		pos.x += 80;		// current pos
		checknum = pos.y - option_height_;
		
		if(checknum < 0.000001f)
		{
			pos.y += option_height_;
		}
		else
		{
			pos.y -= 35;
		}
		
		Vector3 _pos = instance_.camera_.ScreenToWorldPoint(pos);		// 世界坐标
		instance_.optionItem_.gameObject.SetActive(true);
		instance_.DestoryWnd(false, true, true, true, false);
		instance_.optionItem_.transform.position = _pos;
		_pos = instance_.optionItem_.transform.localPosition;
		_pos.z = -100;
		instance_.optionItem_.transform.localPosition = _pos;
	}
	
	// 关闭菜单
	public static void MenuClear()
	{
		if(instance_.optionItem_.gameObject.activeInHierarchy)
		{
			instance_.optionItem_.gameObject.SetActive(false);
		}
	}
	
		// 关闭所有窗口
	public static void ClearWnd()
	{
		instance_.DestoryWnd();
	}
	
	private void OnforChat(GameObject sender)
	{
		string name = sender.name;
		switch(name)
		{
			case "chat":
				if(!string.IsNullOrEmpty(op_curSelectName_))
				{
					setPrivateChat(op_curSelectName_);
				}
				break;
			
			case "look":
				if(op_curselectSn_ > 0)
				{
					LOG.Trace("op_curselectSn_=" +op_curselectSn_);
					QueryPlayer.SendQuery(op_curselectSn_);
				}
				break;
			
			case "friend":
					MainPlayer.Instance.SendAddRelationMsg(op_curselectSn_,op_curSelectName_,(int)RelationType.RELATION_FRIEND);
				break;
			
			case "black":
					MainPlayer.Instance.SendAddRelationMsg(op_curselectSn_,op_curSelectName_,(int)RelationType.RELATION_BLACK);
				break;
			case "nospeak":
					MainPlayer.Instance.CountryDisableChat(op_curselectSn_,string.Empty);
				break;
			
			default:
				break;
						
		}
		
		DestoryWnd();
	}

	// 邀组
	private void OnGroupInvite()
	{
		MainPlayer.Instance.GroupInviteRequest(op_curselectSn_);
	}

	
	private void OnClearAll()
	{
		DestoryWnd();
	}
	
	#endregion


	
	public void ShowPrivateBox()
	{
		DestoryWnd(false,false);
		if(!(privateInputWnd_.gameObject.activeInHierarchy))
		{
			privateInputWnd_.gameObject.SetActive(true);
		}
		else
		{
			privateInputWnd_.gameObject.SetActive(false);
		}
		
	}

    private void OnBtnClose()
    {
        this.gameObject.SetActive(false);
    }



    public static void OpenChatMianFace()
    {
		WindowControl.ShowWindowWithCheckCoExist(WindowID.ChatFaceWin, true);
    }
	
	
	public static void takePlayerToChat(string plName)
	{
		OpenChatMianFace();
		if(plName != string.Empty)
		{
			setPrivateChat(plName);
		}
	}
	
	public delegate void OnEventMianFaceChat(string content, string faceText, int channelType);

	public static void DisplayItemInChat(ClientItem item, string type, int tags)
	{
		string content = string.Empty ;

		OpenChatMianFace();
		if(item != null)
		{
			//[b:装备名字 : 物品key  : 品质index  ]
			content = string.Format("[{0}:{1}:{2}]",type + dealTextIndex,item.reference.Name,tags);
			
		}
		Chat.Instance.SendChat(curChannel, instance_.dealSendText(content),curChannel);
	}
	#region channel
	
	private void ChangeChannel(int channel)
	{
		foreach (ChatChannelCtrl i in instance_.checkButtons_)
		{
			if(i.index == channel)
			{
				i.checkBox_.isChecked = true;
				setCheckChannel(i.index, i.channelName);
			}
			else
			{
				i.checkBox_.isChecked = false;
			}
			
		}
		setCheckButtonState();
		selectChannel(channel);
	}

#endregion

#region Destroy
	// in option drag or on press
	private void DestoryWnd( bool isfull = true,   bool isPrivate = true,   bool isSetting = true,   bool isfaceBox = true,   bool ischatCord = true )
	{
		if(isPrivate || isfull)
			if(privateInputWnd_.gameObject.activeInHierarchy)
				privateInputWnd_.gameObject.SetActive(false);
		
		if(isSetting || isfull)
			if(settingWnd_.gameObject.activeInHierarchy)
				settingWnd_.gameObject.SetActive(false);
		
		if (isfaceBox || isfull)
			if(subWndBgOfFaceOrItem_.gameObject.activeInHierarchy)
			{	
				subWndBgOfFaceOrItem_.SetActive(false);
				panel_FaceList.gameObject.SetActive(false);
				panel_EquipList.gameObject.SetActive(false);
			}
		
		if(ischatCord ||isfull )
			if(instance_.optionItem_.gameObject.activeInHierarchy)
				instance_.optionItem_.gameObject.SetActive(false);
	}
	
#endregion

	#region lagout_page_scrollpanel

	void Update()
	{
		pageGrid_.repositionNow = true;
		
		if(!drag_end_scroll && !isComplete)
		{
			

			Vector3 bound = (NGUIMath.CalculateRelativeWidgetBounds(panel_MsgList.transform)).size;
		
			if(bound.y > 370)
			{
				Vector3 trans = panel_MsgList.transform.localPosition;
				Vector4 clip =  panel_MsgList.clipRange;
				float dis = bound.y - 197;
				clip.y =  dis < 0.0000001f ? dis: -dis;		// clip.y - dis
				trans.y = Mathf.Abs(dis) + 35.0f;  //- clip.y - dis
				panel_MsgList.transform.localPosition = trans;
				panel_MsgList.clipRange =  clip;
				isComplete = true;
			}
		}
	}
	
	#endregion
	
	static Dictionary<string, int> lz;

    
}
