using UnityEngine;

/// <summary>
/// GameManager: the saved settings, read once at start and applied to each scene and to the music.
/// </summary>
public partial class GameManager
{
    partial void LoadSettings()
    {
        Setting.LoadSetting();
    }

    partial void ApplySettings()
    {
        Setting.DoGameSetting();
    }

    static partial void ApplyMusicSetting(AudioSource music)
    {
        if (!music)
        {
            return;
        }
        music.volume = Setting.Volume;
        if (Setting.Pause)
        {
            if (music.isPlaying)
            {
                music.Pause();
            }
        }
        else if (music.clip && !music.isPlaying)
        {
            music.Play();
        }
    }
}
