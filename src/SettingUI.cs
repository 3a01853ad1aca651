/*
 * Settings window that binds its controls to the static Setting fields. Awake copies the stored
 * values into the controls, sets the tab labels, and shows the announcement tab only for the white
 * edition. The handlers write changes back to Setting and save at once, and OnDisable saves again.
 * The quality handlers also change role limits, occlusion translucency and the main camera's
 * culling mask.
 */
using UnityEngine;
using MsgPacket;
using Module;

public class SettingUI : MonoBehaviour
{
	// 背景音乐
	public UISlider music;          // 音量
	public DisAbleButton musicbtn;
	public UICheckbox musiccheck;

	// 音效音乐
	public UISlider sound;          // 音量
	public DisAbleButton soundbtn;
	public UICheckbox soundcheck;

	// 画质选择
	public UICheckbox[] QualityLevelCkeck;

	public GameObject quitButton;

	public UIGrid tabUIGrid;

	public GameObject serviceTab;
	public GameObject announceTab;
	public UILabel setTabLabel;
	public UILabel serviceTabLabel;
	public UILabel announceTabLabel;

	public GameObject ServiceAndroid;
	public GameObject ServiceIOS;

	public GameObject ServiceIOS_QQ_Apple;
	public GameObject ServiceIOS_QQ_Other;

	public GameObject btnOne;
	public GameObject btnTwo;

	public UILabel btnOneName;
	public UILabel btnTwoName;

	public UICheckbox HidePlay;

	public UILabel announceLabel;

	public UIDraggablePanel announceDragPanel;

	public BoxCollider announceCollider;

	public GameObject lblCommunication;
	public GameObject lblHelpPhoneNumber;
	public GameObject lblHelpQQ;

    /// <summary>
    /// Returns the window object that WindowControl shows.
    /// </summary>
    public static GameObject OpenSettingUI()
    {
        return WindowControl.ShowWindowWithCheckCoExist((int)WindowsType.WT_SETTINGUI);
    }

    private static CommonMsgBoxUI.AsyncLoadCallBack pt;
    private static CommonMsgBoxUI.AsyncLoadCallBack pu;

	void Awake()
	{
		lblCommunication.SetActive(false);
		lblHelpPhoneNumber.SetActive(false);
		lblHelpQQ.SetActive(false);

		// 设置“播放背景音乐”
		if (Setting.Pause)    // 暂停
			musiccheck.isChecked = false;
		else
			musiccheck.isChecked = true;
		// 设置“背景音乐音量”
		music.sliderValue = Setting.Volume;

		// 设置“播放特效音乐”
		if (Setting.SoundPause)    // 暂停
			soundcheck.isChecked = false;
		else
			soundcheck.isChecked = true;
		// 设置“背景音乐音量”
		sound.sliderValue = Setting.SoundVolume;
		// 设置“隐藏玩家角色”
		if (Setting.HideAllPlayer)
			HidePlay.isChecked = true;
		else
			HidePlay.isChecked = false;

		if (null != setTabLabel)
		{
			setTabLabel.text = ErrorCodes.GetText(ErrorCodes.SETTING_SET_TAB_LABEL);
		}
		if (null != serviceTabLabel)
		{
			serviceTabLabel.text = ErrorCodes.GetText(ErrorCodes.SETTING_SERVICE_TAB_LABEL);
		}
		if (null != announceTabLabel)
		{
			announceTabLabel.text = ErrorCodes.GetText(ErrorCodes.SETTING_ANNOUNCE_TAB_LABEL);
		}

		// Only the white edition shows the announcement tab and quit button and hides the service
		// tab.
		bool announceEnable = Global.edition_type == (int)EditionType.EDITION_TYPE_WHITE;

		if (null != announceTab)
		{
			announceTab.SetActive(announceEnable);
		}

		if (announceEnable)
		{
			if (null != quitButton)
			{
				quitButton.SetActive(true);
			}

			serviceTab.SetActive(false);

			announceLabel.text = Global.announce.Content;
			announceDragPanel.Reset();
			// The collider is sized to the measured label bounds. Dragging is enabled only for
			// text at least 484 units tall, so shorter announcements stay fixed.
			Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(transform, announceLabel.transform).size;
			GlobalFun.AdjustBgColliderSize(announceCollider, size);
			announceDragPanel.enabled = size.y >= 484;
		}

		btnOne.SetActive(false);
		btnTwo.SetActive(false);

		ServiceAndroid.SetActive(true);
		ServiceIOS.SetActive(false);

		if (null != tabUIGrid)
		{
			// The grid is repositioned after tabs are toggled so the visible tabs close any gaps.
			tabUIGrid.repositionNow = true;
		}
	}

	void OnEnable()
	{
		// The array is ordered low, middle, high. Unknown levels check the high box.
		switch(Setting.QualityLevel)
		{
		case Setting.QualityLevelLow:
			QualityLevelCkeck[0].isChecked = true;
			break;
		case Setting.QualityLevelMiddle:
			QualityLevelCkeck[1].isChecked = true;
			break;
		case Setting.QualityLevelHigh:
		default:
			QualityLevelCkeck[2].isChecked = true;
			break;
		}
	}

	void OnDisable()
	{
		Setting.SaveLoginDate();
	}

	//声音开关
	void OnActivate(bool isPlay)
	{
		if (isPlay == false) // not play
			Setting.Pause = true;
		else
			Setting.Pause = false;

		// Runs after Pause is updated, so the call already sees the new value.
		GameManager.CreateAudio();

		musicbtn.SetEnabled(isPlay);//关闭选项按钮时变灰色
		GameObject musicAudioObject = GameObject.FindGameObjectWithTag("music");
		// Only switching off acts on the music object here, by pausing it if it is playing.
		if (musicAudioObject && musicAudioObject.audio && !isPlay && musicAudioObject.audio.isPlaying)
		{
			musicAudioObject.audio.Pause();
		}

		Setting.SaveLoginDate();
	}
	//音效开关
	void OnSoundActivate(bool isPlay)
	{
		soundbtn.SetEnabled(isPlay);//关闭选项按钮时变灰色
		GameObject[] audios = GameObject.FindGameObjectsWithTag("sound");
		if (audios != null)
		{
			for (int i=0; i<audios.Length; i++)
			{
				if (null==audios[i] || null==audios[i].audio)
				{
					continue;
				}
				// Switching off pauses the sound-tagged sources that are playing. Switching on
				// restarts stopped ones at the stored SoundVolume.
				if (!isPlay && audios[i].audio.isPlaying)
				{
					audios[i].audio.Pause();
				}
				else if (isPlay && !audios[i].audio.isPlaying)
				{
					audios[i].audio.volume = Setting.SoundVolume;
					audios[i].audio.Play();
				}
			}
		}
		Setting.SoundPause = !isPlay;
		Setting.SaveLoginDate();
	}
	//声音调整
	void OnSoundSliderChange()
	{
		// The volume is stored even while paused, so OnSoundActivate uses it when sound is turned
		// back on.
		Setting.SoundVolume = sound.sliderValue;
		if (Setting.SoundPause)
		{
			return;
		}
		GameObject[] audios = GameObject.FindGameObjectsWithTag("sound");
		if (audios != null)
		{
			for (int i=0; i<audios.Length; i++)
			{
				if (null==audios[i] || null==audios[i].audio)
				{
					continue;
				}
				audios[i].audio.volume = sound.sliderValue;
			}
		}
	}
	void OnSliderChange()
	{
		// The music volume is stored first and is applied to the music-tagged object only while
		// music is not paused.
		Setting.Volume = music.sliderValue;
		if (Setting.Pause)
			return;

		GameObject musicAudioObject = GameObject.FindGameObjectWithTag("music");
		if (musicAudioObject && musicAudioObject.audio)
		{
			musicAudioObject.audio.volume = music.sliderValue;
		}
	}
	//隐藏所有玩家
	void HideAllPlayers(bool active)
	{
		Setting.HideAllPlayer = active;
		RoleObject.ChangAllPlayerActives();
		Setting.SaveLoginDate();
	}

	////////////////////////////////画质设置///////////////////////////////////////
	void SetQualityLevelLow(bool active) // low
	{
		// A call with active false, or for the level already set, does nothing. Otherwise the
		// handler sets the role limit, enables translucency only at high quality, and updates the
		// camera.
		if (!active || Setting.QualityLevel == Setting.QualityLevelLow)
			return;
		Setting.QualityLevel = Setting.QualityLevelLow;
		RoleObject.UpdateOptimizedRole(Setting.Low);
		RoleObject.SetOccludedTranslucent(Setting.QualityLevel == Setting.QualityLevelHigh);
		SetQualityLevel(Setting.QualityLevelLow);
	}
	void SetQualityLevelMiddle(bool active) // middle
	{
		if (!active || Setting.QualityLevel == Setting.QualityLevelMiddle)
			return;
		Setting.QualityLevel = Setting.QualityLevelMiddle;
		RoleObject.UpdateOptimizedRole(Setting.Middle);
		RoleObject.SetOccludedTranslucent(Setting.QualityLevel == Setting.QualityLevelHigh);
		SetQualityLevel(Setting.QualityLevelMiddle);
	}
	void SetQualityLevelHigh(bool active) // high
	{
		if (!active || Setting.QualityLevel == Setting.QualityLevelHigh)
			return;
		Setting.QualityLevel = Setting.QualityLevelHigh;
		RoleObject.UpdateOptimizedRole(Setting.High);
		RoleObject.SetOccludedTranslucent(Setting.QualityLevel == Setting.QualityLevelHigh);
		SetQualityLevel(Setting.QualityLevelHigh);
	}
	////////////////////////////////画质设置///////////////////////////////////////
	void SetQualityLevel(int i)
	{
		// Low quality uses one culling mask and every other level uses the other.
		if (i == Setting.QualityLevelLow)
		{
			Camera.mainCamera.cullingMask = -34817;
		}
		else
		{
			Camera.mainCamera.cullingMask = -2049;
		}
		RenderSettings.fog = false;

		Setting.SaveLoginDate();
	}


	void GotoLogin()
	{
		// On the first button the SDK logs out. ReturnToLogin runs only when GamePL.OnLogOut
		// returns false.
		CommonMsgBoxUI.CreateCommonMsgBox
		(
			(CommonMsgBoxUI.CommonMsg om) => { if (om.ct_ == CommonMsgBoxUI.ClickType.First) { SdkAVTC.Logout(); if (!GamePL.OnLogOut()) { GameManager.Instance.ReturnToLogin();} } },
			ErrorCodes.GetText(ErrorCodes.GAME_SETTING),
			ErrorCodes.GetText(ErrorCodes.SIGN_IS_RETURN_LOGIN),
			ErrorCodes.GetText(ErrorCodes.COMMON_OK),
			ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL)
		);
	}

	void GotoRoleSence()
	{
		// On confirm a loading screen is shown before returning to role selection.
		CommonMsgBoxUI.CreateCommonMsgBox(
			(CommonMsgBoxUI.CommonMsg om) => { if (om.ct_ == CommonMsgBoxUI.ClickType.First) { GameMessgeUI.DoLoading(); GameLogin.ReturnToRoleSelect(); } },
			ErrorCodes.GetText(ErrorCodes.GAME_SETTING),
			ErrorCodes.GetText(ErrorCodes.SIGN_IS_RETURN_ROLE),
			ErrorCodes.GetText(ErrorCodes.COMMON_OK),
			ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL)
		);
	}

	void Close()
	{
		gameObject.SetActive(false);
	}

	void OnBtnOne()
	{
	}

	void OnBtnTwo()
	{
	}

	void ResetPos()
	{
		// Sends a BreakTrap packet with no fields set, then closes the window.
		using (BreakTrap packet = new BreakTrap())
		{
			packet.Send();
		}
		Close();
	}
}
