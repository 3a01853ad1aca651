/*
 * Holds the audio, graphics-quality and hide-players options as static fields. LoadSetting reads
 * Setting.txt under persistentDataPath into these fields. SaveLoginDate writes them back through
 * the cached clientsetting object, creating it if needed. Volumes are stored as strings and parsed
 * with float.Parse on load.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class Setting
{
	// 设置
	public static bool Pause = false;                   // 背景音乐
	public static float Volume = 0.5f;                  // 背景音乐
	public static bool SoundPause = false;              // 音效音乐
	public static float SoundVolume = 0.5f;             // 音效音乐
	public static bool HideAllPlayer = false;           // 隐藏玩家角色

	public const int QualityLevelLow = 0;               // 普通画质个数
	public const int QualityLevelMiddle = 1;            // 高画质个数
	public const int QualityLevelHigh = 2;              // 超高画质个数

	/// <summary>
	/// Role counts returned by GetMaxActiveRole: quality 0 gives 1, quality 1 gives 15, and any
	/// other level gives 30.
	/// </summary>
	public const int Low = 1;
	public const int Middle = 15;
	public const int High = 30;
	public static int QualityLevel = Setting.QualityLevelMiddle;   // 画质等级

	private static ClientSetting clientsetting;

	public static void LoadSetting()
	{
		object js = LoadtextInMobile.JsonReader<ClientSetting>(Application.persistentDataPath + "//Setting.txt");
		// With no readable file the static defaults above stay in effect.
		if (js == null)
		{
			return;
		}
		clientsetting = js as ClientSetting;
		Pause = clientsetting.Pause;
		Volume = float.Parse(clientsetting.Volume);
		QualityLevel = clientsetting.QualityLevel;
		SoundPause = clientsetting.SoundPause;
		SoundVolume = float.Parse(clientsetting.SoundVolume);
		HideAllPlayer = clientsetting.HideAllPlayer;
	}
	public static void DoGameSetting()
	{
		// Only the low quality level changes the main camera's culling mask. Fog is turned off at
		// every level.
		if (QualityLevel == QualityLevelLow)
		{
			if (Camera.mainCamera)
			{

				Camera.mainCamera.cullingMask = -34817;
			}
		}
		RenderSettings.fog = false;
	}
	//给设置接口添加清空数据的方法。
	public static void Clear()
	{
		// After Clear the next save builds a fresh ClientSetting from the static fields.
		clientsetting = null;
	}
	public static void SaveLoginDate()
	{
		if (clientsetting == null)
		{
			clientsetting = new ClientSetting();
		}
		clientsetting.Pause = Pause;
		clientsetting.Volume = Volume.ToString();
		clientsetting.QualityLevel = QualityLevel;
		clientsetting.SoundPause = SoundPause;
		clientsetting.SoundVolume = SoundVolume.ToString();
		clientsetting.HideAllPlayer = HideAllPlayer;
		LoadtextInMobile.JsonWriter(Application.persistentDataPath + "//Setting.txt", clientsetting);
	}

	public static int GetMaxActiveRole()
	{
		if (QualityLevel == QualityLevelLow)
			return Setting.Low;
		else if (QualityLevel == QualityLevelMiddle)
			return Setting.Middle;

		return Setting.High;
	}
}
