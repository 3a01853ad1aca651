/*
 * Plays queued text messages as a ticker in short bursts. AddMsg buffers messages and activates
 * the object. Update starts a burst once the queue has items and any pause has elapsed. Each
 * message runs through a chain: OnAlphaShow dequeues it and plays the alpha tween; when that tween
 * finishes, OnRollShow plays the position tween; when that finishes, OnShowInfoEnd either starts
 * the next message or ends the burst with a hideIntervalSeccond pause. Update deactivates the
 * object when the queue is empty and no burst or pause is running.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameinfoRollUI : MonoBehaviour {

    public UILabel lblInfoAlpha;
    public UILabel lblInfoRoll;
    public GameObject bk;

    public TweenAlpha tweenAlpha;
    public TweenPosition tweenPos;

    public float bkHeight = 35.0f;      //背景高度
    public int maxInfoShow = 3;         //最多连续播放几条信息
    public float hideIntervalSeccond = 2.0f;    //停止播放任何信息并且隐藏UI的间隔

    public int msgMaxBuffercount = 15;          //信息缓冲最大数值，缓冲满以后后来加入的信息会顶掉先进入的信息
    private Queue<string> infoQueue = new Queue<string>();  //缓冲已经播放的信息

    private float waitToTime;
    private int continueShowedInfo;

    /// <summary>
    /// Only the zero alpha matters here: assigning this colour hides both labels until their tweens
    /// reveal them.
    /// </summary>
    private Color colorTransp = new Color(255, 255, 255, 0);

    private void Awake() {
        tweenAlpha.onFinished += OnRollShow;
        tweenPos.onFinished += OnShowInfoEnd;
    }

    private void OnDestroy() {
        tweenAlpha.onFinished -= OnRollShow;
        tweenPos.onFinished -= OnShowInfoEnd;
    }

    /// <summary>
    /// 添加一个将被播放的信息，使用之前需要先配置播放的相关参数
    /// </summary>
    /// <param name="msg">要加入的信息</param>
    /// <param name="tweenAlphaTime">透明渐变时间</param>
    /// <param name="tweenRollTime">滚动时间</param>
    /// <param name="msgStayTime">停留时间</param>
    public void AddMsg(string msg, float tweenAlphaTime, float tweenRollTime, float msgStayTime) {
        if (string.IsNullOrEmpty(msg)) {
            return;
        }
        // The tweens are shared by every message, so the timings passed by the latest call apply
        // to whatever plays next, including messages queued earlier.
        tweenPos.duration = tweenRollTime;
        tweenPos.delay = msgStayTime;
        tweenAlpha.duration = tweenAlphaTime;

        // With the default limit of 15, adding a 16th message drops the oldest buffered one first.
        if (infoQueue.Count >= msgMaxBuffercount) {
            infoQueue.Dequeue();
        }
        infoQueue.Enqueue(msg);
        gameObject.SetActive(true);
    }

    void Update() {
        // continueShowedInfo is zero only between bursts, so this starts a new burst without
        // interrupting a running tween chain.
        if (infoQueue.Count > 0 && continueShowedInfo == 0 && Time.time >= waitToTime) {
            OnAlphaShow(null);
        }
        if (infoQueue.Count < 1 && continueShowedInfo == 0 && Time.time >= waitToTime) {
            gameObject.SetActive(false);
        }
    }
    
    private void OnShowInfoEnd(UITweener t) {
        // With maxInfoShow 3, the third message's end starts a pause of hideIntervalSeccond, even
        // if more messages are waiting. Update resumes them after the pause.
        if (continueShowedInfo >= maxInfoShow) {
            waitToTime = Time.time + hideIntervalSeccond;
            continueShowedInfo = 0;
            bk.SetActive(false);
            return;
        }

        if (infoQueue.Count < 1) {
            waitToTime = Time.time + hideIntervalSeccond;
            continueShowedInfo = 0;
            bk.SetActive(false);
            return;
        }

        OnAlphaShow(null);

    }

    private void OnAlphaShow(UITweener t) {
        if (infoQueue.Count > 0) {
            // This counts messages in the current burst and is compared against maxInfoShow when
            // the message ends.
            continueShowedInfo++;

            bk.SetActive(true);
            lblInfoAlpha.color = colorTransp;
            lblInfoRoll.color = colorTransp;
            lblInfoAlpha.text = infoQueue.Dequeue();
            lblInfoRoll.text = lblInfoAlpha.text;

            // The background is scaled to the label's measured width plus 60 units of padding, at
            // the fixed bkHeight.
            Vector3 realsize = NGUIMath.CalculateRelativeWidgetBounds(lblInfoAlpha.transform.parent, lblInfoAlpha.transform).size;
            realsize.y = bkHeight;
            realsize.x += 60;

            tweenAlpha.Reset();
            tweenAlpha.Play(true);

            TweenScale.Begin(bk, 0.25f, realsize);    
        }

    }

    /// <summary>
    /// When the fade-in finishes, the alpha label is hidden and the roll label shown in white
    /// before the position tween moves it.
    /// </summary>
    private void OnRollShow(UITweener t) {
        lblInfoAlpha.color = colorTransp;
        lblInfoRoll.color = Color.white;

        tweenPos.Reset();
        tweenPos.Play(true);
    }
}
