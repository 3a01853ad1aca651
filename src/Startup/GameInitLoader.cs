using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Second stage of the start, after the version check or the update: loads the config tables,
/// the language texts, the random role names, the chat's bad words and the preload list. Next
/// loads the target scene (Login).
/// </summary>
public partial class GameInitLoader : AsyncDataLoader
{
    public const string ErrorCodesPath = "res/language/ErrorCodes.txt";
    public const string StrDefPath = "res/language/StrDef.txt";
    public const string UITextPath = "res/language/UI.txt";
    public const string NamePath = "res/TXT/Name.txt";
    public const string MalePath = "res/TXT/Male.txt";
    public const string FemalePath = "res/TXT/Female.txt";
    public const string BadWordPath = "res/TXT/BadWord.txt";
    public const string PreloadRespathPath = "res/TXT/PreloadRespath.txt";

    private bool started_;

    public GameInitLoader(float offset, float proportion)
        : base(offset, proportion)
    {
        started_ = false;
    }

    public override IEnumerator Execute()
    {
        tips = ErrorCodes.GetText(ErrorCodes.SIGN_INIT_GAME_RES);
        yield return null;

        // The tables are read at once; each file below is a step when it has arrived.
        total_step = 1;
        ConfigTables.LoadAll();
        step++;

        LoadLanguage();
        Load(NamePath, text => ReadLines(text, Global.Name));
        Load(MalePath, text => ReadLines(text, Global.Male));
        Load(FemalePath, text => ReadLines(text, Global.Female));
        LoadBadWords();
        Load(PreloadRespathPath, text => Global.preload_path = JsonMapper.ToObject<PreloadRespath>(text));
        started_ = true;
    }

    public override bool IsDone
    {
        get { return started_ && step >= total_step; }
    }

    public override AsyncDataLoader Next
    {
        get { return new TargetLevelLoader(offset + proportion, 1 - offset - proportion); }
    }

    /// <summary>
    /// Loads one file of the data folder, counted as a step; read gets its text (empty when the
    /// file is missing).
    /// </summary>
    private void Load(string path, Action<string> read)
    {
        total_step++;
        AsyncLoadRequest request = null;
        request = XYSingleAssetLoader.AsyncLoad(path, (context, res) =>
        {
            if (!string.IsNullOrEmpty(request.error))
            {
                Debug.Log("GameInitLoader: " + path + ": " + request.error);
            }
            else
            {
                read(request.text);
            }
            step++;
        });
    }

    /// <summary>
    /// The non-empty lines of text, added to list after clearing it.
    /// </summary>
    public static void ReadLines(string text, List<string> list)
    {
        list.Clear();
        foreach (string line in text.Split('\n'))
        {
            string s = line.Trim('\r', ' ', '\t');
            if (s.Length > 0)
            {
                list.Add(s);
            }
        }
    }

    // Implemented in GameInitLoader.*.cs; they call Load for their files.
    partial void LoadLanguage();
    partial void LoadBadWords();
}
