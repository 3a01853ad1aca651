/*
 * Drives a cast progress bar. startCast records the start time and total duration, shows the
 * object and shrinks three bar transforms to 1% of their width. Each Update while the object is
 * active rescales the bars to the elapsed fraction of the cast. Once that fraction passes 1, the
 * optional end callback runs once and is cleared, while the bar stays shown at full width until
 * stopCast hides it and blanks the label.
 */
using UnityEngine;

public class CastingBar : MonoBehaviour
{
    public Transform loadingbar;
    public Transform loadingbareffect;
    public Transform loadingbareffect2;
    /// <summary>
    /// Full-size scales captured in Awake. Every later scale is this value with x multiplied by the
    /// progress fraction, so the bars must be at full width when the object first wakes.
    /// </summary>
    private Vector3 loadingbarLength;
    private Vector3 loadingbareffectLength;
    private Vector3 loadingbareffect2Length;

    public UILabel textLabel;

    private float castingTime;	//施法总时间
    private int startTime;		//开始时间

    private OnEndCastCallBack onEndCast;   //结束后的回调函数


    void Awake()
    {
        loadingbarLength = loadingbar.localScale;
        loadingbareffectLength = loadingbareffect.localScale;
        loadingbareffect2Length = loadingbareffect2.localScale;
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    public void startCast(int totalTime, OnEndCastCallBack endcast = null)
    {
        onEndCast = endcast;
        // A zero duration stores the callback but returns before any timing or display change.
        if (totalTime == 0)
        {
            return;
        }
        castingTime = totalTime;
        startTime = GameTimer.mtime;
        gameObject.SetActive(true);
        float process = 0.01f;
        Vector3 temp = loadingbarLength;
        temp.x *= process;
        loadingbar.localScale = temp;
        temp = loadingbareffectLength;
        temp.x *= process;
        loadingbareffect.localScale = temp;
        temp = loadingbareffect2Length;
        temp.x *= process;
        loadingbareffect2.localScale = temp;
    }

    public void SetText(string text)
    {
        if (textLabel != null)
        {
            textLabel.text = text;
        }
    }

    public void stopCast()
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
        if (textLabel != null)
        {
            textLabel.text = string.Empty;
        }
    }

    public delegate void OnEndCastCallBack();

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            // Elapsed time is divided by the total, both in GameTimer.mtime units; for example,
            // 1500 after the start of a 3000 cast gives 0.5 and halves each bar's x scale.
            // Anything at or below 0.01, negative included, is held at 0.01.
            float process = ((float)(GameTimer.mtime - startTime)) / castingTime;
            if (process <= 0.01f)
            {   //施法从0.01开始
                process = 0.01f;
            }
            else if (process > 1)
            {	//超过总时间就算1
                process = 1;
                if (onEndCast != null)
                {
                    onEndCast();
                    onEndCast = null;
                }
            }
            Vector3 temp = loadingbarLength;
            temp.x *= process;
            loadingbar.localScale = temp;
            temp = loadingbareffectLength;
            temp.x *= process;
            loadingbareffect.localScale = temp;
            temp = loadingbareffect2Length;
            temp.x *= process;
            loadingbareffect2.localScale = temp;
        }
    }
}
