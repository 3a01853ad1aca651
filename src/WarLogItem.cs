/*
 * Shows one war log line as the index, a space and the log text, e.g. index 3 gives "3 " followed
 * by the log.
 */
using UnityEngine;

public class WarLogItem : MonoBehaviour {
    public UILabel label;

    public void SetLog(int index, CountryWarLogInfo info) {
        label.text = string.Format("{0} {1}", index, info.log);
    }
}
