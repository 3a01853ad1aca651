/*
 * Runs a timed two-phase bottle mini-game and then shows what was won. An object that follows the
 * mouse, or the first touch on Android and iPhone, is moved every frame, and a state field is
 * advanced by UpdateProgressData from Update. Guide states run once and hand over to coroutines
 * that move the game into the next timed phase. The first phase is slide, the second is select,
 * and the game ends on timeout. Other classes read the phase flags and add rewards through static
 * members that go through the single instance_ set in Awake. When the game ends, the rewards are
 * listed in two columns and the window closes itself four seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlideBottleUI : MonoBehaviour
{
    /// <summary>
    /// One reward entry, added from outside through AddRewardItem and printed as a coloured item
    /// name with its count on the result screen.
    /// </summary>
    public struct SelectData
    {
        public ItemReference itemRef;
        public int Index;
        public int count;
    }
    private const float START_CD	= 2f;
    private const float GUIDE_CD	= 3f;
    /// <summary>
    /// Set in Awake, and read by every static accessor below, so those accessors depend on an
    /// instance having been created.
    /// </summary>
    private static SlideBottleUI instance_ = null;
    // 人物 
    public GameObject player_ = null;
    private GameObject StartEffect_= null;
    public Camera camera_ = null;
    private Vector3 screen_;
    //倒计时进度条
    public UISlider ProgressBar_ = null;
    public UILabel cdText_ = null;
    private float start_time_ =0;
    private float leftTime_ =0;

    private bool isSlideCd = false;
    private bool isSelectCd = false;

	//结算界面

	public GameObject ResultObj_ = null;
	public UILabel result_left_Text_ = null;
    public UILabel result_right_Text_ = null;
    public UILabel result_Empty_Text_ = null;
    public UISprite resultBg_ = null;
    

    public GameObject GameObj_ = null;

    public bool isPlayerEnable_ = true;
    public List<SelectData> Reward_ItemList = new List<SelectData>();
    enum StateType
    {
        None = 0,
        SlideGuide,
        SlideAct,//滑动阶段
        SelectGuide,
        SelectAct,//选择阶段
        EndGame
    }
    /// <summary>
    /// The phase lengths in seconds are read from config once in Awake; CurTimeCd holds whichever
    /// of the two the running timed phase uses.
    /// </summary>
    private float SlideCd = 0;
    private float SelectCd = 0;
    private float CurTimeCd = 0;
    void Awake()
    {
        instance_ = this;
        SlideCd = Global.config.palace_treasure_config.SlideCD;
        SelectCd = Global.config.palace_treasure_config.SelectCD;
    }
    /// <summary>
    /// GuideGame is started before Init resets StateIndex to None, which is harmless because the
    /// coroutine only writes SlideGuide after its three-second wait, after Init has run.
    /// </summary>
    void OnEnable()
    {
        ResetBottleTween();
        OpenResultUI(false);
        PlaySlideAnim();
        StartCoroutine("GuideGame");
        Init();
    }

    void OnDisable()
    {
        // Empties the rewards so a new round does not show items from the previous one on its
        // result screen.
        instance_.Reward_ItemList.Clear();
    }
    enum GuideType
    {
        None = 0,
        Slide,
        Select
    }
    private GuideType guideType_ = GuideType.Slide;
    private StateType StateIndex = StateType.None;

    /// <summary>
    /// Puts the view back into the pre-game look: a full bar, the slide length as the countdown
    /// text, the slide hint, and no empty-result label.
    /// </summary>
    private void Init()
    {
        StateIndex = StateType.None;
        ProgressBar_.sliderValue = 1.0f;
        cdText_.text = XYTime.GetCountDownMinuteStr((uint)SlideCd);
        slideText_.text = ErrorCodes.GetText(ErrorCodes.SLIDE_BOTTLE_TEXT);
        if (result_Empty_Text_.gameObject.activeInHierarchy){
            result_Empty_Text_.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Waits GUIDE_CD seconds and then sets SlideGuide, which the next Update picks up to show the
    /// slide guide.
    /// </summary>
    IEnumerator GuideGame()
    {
        guideType_ = GuideType.Slide;
        yield return new WaitForSeconds(GUIDE_CD);
        StateIndex = StateType.SlideGuide;
    }
    /// <summary>
    /// The effect is loaded only while StartEffect_ is null, so once it has loaded it is reused on
    /// later enables and not loaded again.
    /// </summary>
    private void PlaySlideAnim()
    {
        if(StartEffect_ == null)
        {
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_016.go",
                new AsyncLoadRequest.AsyncLoadCallBack(OnSlideEffectLoad),
                (System.Object)null, false);
        }
    }

    private void OnSlideEffectLoad(System.Object context, UnityEngine.Object res)
    {
        // The callback is asynchronous and may arrive after the window has gone away, so it bails
        // out when there is no instance to attach the effect to.
        if (instance_ == null)
        {
            return;
        }
        StartEffect_ = res as GameObject;
        if (StartEffect_ != null)
        {
            StartEffect_.transform.parent = player_.transform.parent;

            StartEffect_.transform.localPosition = new Vector3(0, 0, -500);
            StartEffect_.transform.localRotation = Quaternion.identity;
            StartEffect_.transform.localScale = Vector3.one * 300;
            // The integer overload of Random.Range excludes its maximum, so the effect gets a
            // whole-degree tilt from -90 to 89.
            StartEffect_.transform.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-90, 90));
            XYClientCommon.ChangeLayer(StartEffect_, 11);
        }
    }
    
    /// <summary>
    /// Shared by both guides: after three seconds it ends whichever guide guideType_ currently
    /// names.
    /// </summary>
    IEnumerator StartGuide()
    {
        yield return new WaitForSeconds(3f);
        EndGuideStep(guideType_);
    }
    [SerializeField]
    public GameObject slideGuide_ = null;
    void SlideGuide(bool state)
    {
        slideGuide_.gameObject.SetActive(state);
    }

    [SerializeField]
    public GameObject selectGuide_ = null;

    [SerializeField]
    public UILabel slideText_ = null;

    void SelectGuide(bool state)
    {
        selectGuide_.gameObject.SetActive(state);
    }
    /// <summary>
    /// Places the select guide at an offset from the given point, 30 units to the right and 50
    /// units down.
    /// </summary>
    public static void SetSelectGuidePos(float x,float y)
    {
        instance_.selectGuide_.transform.localPosition = new Vector3(x + 30, y - 50, 0);
    }
    /// <summary>
    /// Starts a timed phase. It hides that phase's guide, raises its flag, loads its length into
    /// CurTimeCd, and sets start_time_ so the countdown in UpdateProgressData begins from now.
    /// </summary>
    void EndGuideStep(GuideType type)
    {
        switch(type)
        {
            case GuideType.Slide:
                SlideGuide(false);
                isSlideCd = true;
                StateIndex = StateType.SlideAct;
                CurTimeCd = SlideCd;
                // The player's collider is on only in the slide phase and is switched off again
                // when the select phase starts.
                player_.GetComponent<BoxCollider>().enabled = true;
                break;
            case GuideType.Select:
                SelectGuide(false);
                isSelectCd = true;
                StateIndex = StateType.SelectAct;
                CurTimeCd = SelectCd;
                player_.GetComponent<BoxCollider>().enabled = false;
                break;
        }
        start_time_ = Time.time;
        leftTime_ = 0;
    }

    public static bool GetSlideCd()
    {
        return instance_.isSlideCd;
    }
    public static bool GetSelectCd()
    {
        return instance_.isSelectCd;
    }
    public void ProgressBarProcess(float value)
    {
        ProgressBar_.sliderValue = value;
    }
    /// <summary>
    /// Advances the state machine. The guide and end states set StateIndex to None after their
    /// work, so each of them runs only once, while the two Act states are evaluated every frame
    /// until their time runs out.
    /// </summary>
    void UpdateProgressData()
    {
        switch(StateIndex)
        {
            case StateType.SlideGuide:
                SlideGuide(true);
                StartCoroutine(StartGuide());
                StateIndex = StateType.None;
                break;
            case StateType.SlideAct:
                // Remaining time equals the phase length minus the time elapsed, for example 30 -
                // 12 = 18 s, which gives a bar value of 18 / 30 = 0.6.
                leftTime_ = CurTimeCd - (Time.time - start_time_);
                ProgressBarProcess(leftTime_ / CurTimeCd);
                cdText_.text = XYTime.GetCountDownMinuteStr((uint)(leftTime_));
                if (leftTime_ <= 0)
                {
                    StateIndex = StateType.SelectGuide;
                }
                break;
            case StateType.SelectGuide:
                // When nothing was dropped during the slide phase, the select phase is skipped and
                // the game goes straight to the result screen.
                if(SlideBottleOper.GetDropItemCount() <= 0)
                {
                    StateIndex = StateType.EndGame;
                    return;
                }
                ProgressBar_.sliderValue = 1;
                cdText_.text = XYTime.GetCountDownMinuteStr((uint)SelectCd);
                isSlideCd = false;
                slideText_.text = ErrorCodes.GetText(ErrorCodes.SLIDE_BOTTLE_ITEM);
                guideType_ = GuideType.Select;
                SelectGuide(true);
                SlideBottleOper.ChangeBottleState();
                StartCoroutine(StartGuide());
                StateIndex = StateType.None;
                break;
            case StateType.SelectAct:
                leftTime_ = CurTimeCd - (Time.time - start_time_);
                ProgressBarProcess(leftTime_ / CurTimeCd);
                cdText_.text = XYTime.GetCountDownMinuteStr((uint)(leftTime_));
                if (leftTime_ <= 0)
                {
                    StateIndex = StateType.EndGame;
                }
                break;
            case StateType.EndGame:
                isSelectCd = false;
                SetResultContent();
                OpenResultUI(true);
                StartCoroutine("CloseUI");
                StateIndex = StateType.None;
                break; 
        }
    }

    /// <summary>
    /// The game view and the result view are shown alternately, never both at once.
    /// </summary>
    void OpenResultUI(bool enable)
    {
        GameObj_.gameObject.SetActive(!enable);
        ResultObj_.gameObject.SetActive(enable);
    }
    /// <summary>
    /// Sorts the rewards and splits them over two columns, with the left column taking the extra
    /// entry when the count is odd.
    /// </summary>
    void SetResultContent()
    {
        string leftContent = String.Empty;
        string rightContent = String.Empty;
        int leftindex = 0;
        Reward_ItemList.Sort(ResultSort);
        int w = 0;
        // For 5 rewards, DivRem gives 2 remainder 1, so x becomes 3: three rows go to the left
        // column and two to the right.
        int x = Math.DivRem(Reward_ItemList.Count, 2, out w);
        if(w > 0)
        {
            x += 1;
        }
        foreach (SlideBottleUI.SelectData v in Reward_ItemList)
        {
            leftindex += 1;
            if (leftindex > x)
            {
                rightContent += string.Format("{0}{1}[-] x {2}\n", ItemReference.GetColorStrByQulity(v.itemRef.Quality), v.itemRef.Name, v.count);
            }
            else
            {
                leftContent += string.Format("{0}{1}[-] x {2}\n", ItemReference.GetColorStrByQulity(v.itemRef.Quality), v.itemRef.Name, v.count);
            } 
        }

        result_left_Text_.text = leftContent;
        result_right_Text_.text = rightContent;
        // From 8 left-column rows upward the background height grows with the rows, for example x
        // = 8 gives a height of (8 + 1) * 20 = 180.
        if(x >= 8)
        {
            resultBg_.transform.localScale =  new Vector3(resultBg_.transform.localScale.x,(x+1)*20, resultBg_.transform.localScale.z);
        }

        // x is 0 only when the reward list is empty, and in that case the empty-result label is
        // shown instead.
        if(x == 0)
        {
            result_Empty_Text_.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Orders by Quality from highest to lowest, then by name length from shortest to longest;
    /// entries equal on both count as equal.
    /// </summary>
    private static int ResultSort(SelectData one, SelectData other)
	{
		if (one.itemRef.Quality != other.itemRef.Quality) {
			if(one.itemRef.Quality > other.itemRef.Quality){
				return -1;
			}
			return 1;
		}
		if (one.itemRef.Name.Length == other.itemRef.Name.Length){
			return 0;
		}
		return one.itemRef.Name.Length > other.itemRef.Name.Length ? 1 : -1;
	}
    /// <summary>
    /// Leaves the result screen up for four seconds and then deactivates the window, which triggers
    /// OnDisable and clears the rewards.
    /// </summary>
    IEnumerator CloseUI()
    {
        yield return new WaitForSeconds(4);
        gameObject.SetActive(false);
    }
    public static void OpenSlideBottleUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(63, true, true, true);
    }
    public static void AddRewardItem(SelectData itemRef)
    {
        instance_.Reward_ItemList.Add(itemRef);
    }

    /// <summary>
    /// Adds a fresh scale-in tween from 0.2 to 1 over two seconds on every enable; OnFinished
    /// removes it when it ends, so tweens do not pile up across rounds.
    /// </summary>
    private void ResetBottleTween()
    {
        TweenScale scale = GameObj_.AddComponent<TweenScale>();
        scale.duration = 2.0f;
        scale.from = new UnityEngine.Vector3(0.2f, 0.2f, 1.0f);
        scale.to = new UnityEngine.Vector3(1.0f, 1.0f, 1.0f);
        scale.eventReceiver = gameObject;
        scale.callWhenFinished = "OnFinished";
    }
    public static bool PlayerState
    {
        get { return instance_.isPlayerEnable_; }
        set { instance_.isPlayerEnable_ = value; }
    }
    void OnFinished()
    {
        Component widget = GameObj_.GetComponent<TweenScale>();
        if (widget != null)
            GameObject.Destroy(widget);
    }
    /// <summary>
    /// On Android and iPhone the player object moves only while a finger is down; on every other
    /// platform it tracks the mouse on every frame. Z is set to 0 in both cases.
    /// </summary>
    void Update()
    {
        if (Application.platform ==  RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (UnityEngine.Input.touchCount > 0)
            {
                screen_ = instance_.camera_.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0));
                player_.transform.position = new Vector3(screen_.x, screen_.y, 0);
            }
        }
        else
        {
            screen_ = instance_.camera_.ScreenToWorldPoint(UnityEngine.Input.mousePosition);
            player_.transform.position = new Vector3(screen_.x, screen_.y, 0);
        }
        UpdateProgressData();
    }

}
