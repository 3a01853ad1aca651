using UnityEngine;

/// <summary>
/// Folders of the client's data.
/// </summary>
public static class XYDirectory
{
    /// <summary>
    /// The shipped data folder (the one holding res/), with a trailing '/'.
    /// </summary>
    public static string Res
    {
        get { return Application.streamingAssetsPath + "/"; }
    }

    /// <summary>
    /// The writable folder that downloaded assets go to, with a trailing '/'.
    /// </summary>
    public static string Persistent
    {
        get { return Application.persistentDataPath + "/"; }
    }
}
