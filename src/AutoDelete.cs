using UnityEngine;

/// <summary>
/// Destroys its game object once Duration milliseconds of GameTimer.mtime have passed since Start.
/// </summary>
public class AutoDelete : MonoBehaviour {
    public int Duration;
    int StartTime;
    // Use this for initialization
    void Start () {
        StartTime = GameTimer.mtime;
    }

    // Update is called once per frame
    void Update () {
        // Uses >= so a Duration of zero or less removes the object on its first Update.
        if ((GameTimer.mtime - StartTime) >= Duration) {
            GameObject.Destroy (this.gameObject);
        }
    }
}
