/*
 * Fills one row of the log viewer from a LogRecord: a colour-coded one-line label, plus the full
 * text and stack handed to the row's LogPreSuffix for the detail popup.
 */
using System;
using UnityEngine;

public class LogItem : MonoBehaviour
{
    public LogPreSuffix logPreSuffix;
    public UILabel label;

    // Use this for initialization
    void Start()
    {

    }

    public void SetLog(LogRecord logRecord)
    {
        string preText = string.Empty;

        // The bracketed hex codes are NGUI colour tags that tint the text after them; a type
        // outside these five gets no prefix and keeps the label's own colour.
        switch (logRecord.type)
        {
            case LogType.Error:
                preText += "[FF0000][Error]>";
                break;
            case LogType.Assert:
                preText += "[00FF00][Assert]>";
                break;
            case LogType.Warning:
                preText += "[FFFF00][Warning]>";
                break;
            case LogType.Log:
                preText += "[FFFFFF][Log]>";
                break;
            case LogType.Exception:
                preText += "[00FFFF][Exception]>";
                break;
            default:
                break;
        }

        label.text = preText + logRecord.logTime + " " + logRecord.log;

        // The [FFFFFF] tag before the stack switches back to white, so the trace is not drawn in
        // the type's colour.
        logPreSuffix.stack = preText + logRecord.logTime + "\n" + logRecord.log + "\n[FFFFFF]" + logRecord.stack;
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(transform.parent, transform).size;
        BoxCollider boxCollider = GetComponent<BoxCollider>();
        // Only the height of the measured bounds is applied, and it is overwritten with 26, so
        // every row's collider is 26 high while keeping its width and depth.
        size.y = 26f;
        boxCollider.size = new Vector3(boxCollider.size.x, size.y, boxCollider.size.z);
    }
}
