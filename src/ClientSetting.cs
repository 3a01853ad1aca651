/*
 * Plain settings record for pause, sound, volume, quality level and player visibility.
 */
using UnityEngine;

public class ClientSetting
{
	public bool Pause = false;
    public bool SoundPause = false;
    public string Volume;
	public string SoundVolume;
    public int QualityLevel;
    public bool HideAllPlayer = false;
}
