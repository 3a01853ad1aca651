/*
 * Shows a popup about another player's escort cart and lets the player intercept it.
 * EscortCarTipPanel hides itself in Awake but stays subscribed to ActivityData.OnEventQueryPlayer
 * until destroyed. Each such event calls Show, which fills the name, camp, remaining interceptions
 * and rewards from ActivityData.Instance.QueryProvInfo and activates the panel when a selected
 * cart exists. CalcTipPos must run before Show to place it, and clicking the background collider
 * or the intercept button hides it. EscortExplanationPanel only toggles its own object.
 */
using UnityEngine;

public class EscortCarTipPanel : MonoBehaviour
{

    void Awake()
    {
        ActivityData.OnEventQueryPlayer += OnEventQueryPlayer;
        gameObject.SetActive(false);
    }
    void Start()
    {

    }
    void OnDestroy()
    {
        ActivityData.OnEventQueryPlayer -= OnEventQueryPlayer;
    }
    void Update()
    {
        Vector3 inputPos = GlobalFun.GetInputPos();
        if (inputPos == Vector3.zero)
        {
            return;
        }
        Ray ray = camera.ScreenPointToRay(inputPos);
        RaycastHit rayHit;
        // A hit on the background collider on layer 11 closes the panel, and a zero input vector
        // is treated as no input.
        if (Physics.Raycast(ray, out rayHit, 1000, 1 << 11)
              && rayHit.collider == bgCollider)
        {
            Hide();
        }

    }
    void OnEventQueryPlayer()
    {
        Show();
    }
    void OnHeadOffClick()
    {
        // The panel closes before the checks. An intercept is requested only when the player has
        // intercepts left and the target has been intercepted fewer times than MaxInterceptCount;
        // otherwise the matching message is shown.
        Hide();
        if (ActivityData.Instance.InterceptCount > 0)
        {
            ProvInfo info = ActivityData.Instance.QueryProvInfo;
            if (info.intercept_count < ActivityData.Instance.MaxInterceptCount)
            {
                //发起拦截
                ActivityData.Instance.ReqHeadOffPlayer();
            }
            else
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PROVENDER_HAS_INTERCEPT), false, 0, 40, 1.5f);
            }
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PROVENDER_DAY_INTERCEPT_NO_TIMES), false, 0, 40, 1.5f);
        }
    }
    UnityEngine.Vector3 showVec3;
    float z = -1f;
    public void CalcTipPos()
    {
        // The value -1 means z has not been read yet. The first call keeps the panel's local z so
        // later positions keep its depth.
        if (z == -1) { z = transform.localPosition.z; }
        Vector3 curVec3 = GlobalFun.GetInputPos();
        // Input is turned into a 0..1 viewport point and then a world point. The resulting local
        // position is clamped to x from -320 to 320 and y from -40 to 50, so x 400 becomes 320.
        // The panel moves to the raw point here; Show then applies the clamped value.
        curVec3.x = Mathf.Clamp01(curVec3.x / Screen.width);
        curVec3.y = Mathf.Clamp01(curVec3.y / Screen.height);
        curVec3 = camera.ViewportToWorldPoint(curVec3);
        transform.position = curVec3;
        showVec3 = transform.localPosition;
        if (showVec3.x < -320f) { showVec3.x = -320f; }
        if (showVec3.x > 320f) { showVec3.x = 320f; }
        if (showVec3.y > 50f) { showVec3.y = 50f; }
        if (showVec3.y < -40f) { showVec3.y = -40f; }
        showVec3.z = z;
    }

    public void Show()
    {
        transform.localPosition = showVec3;
        if (ActivityData.Instance.IsSelectedMe)
        {
            interceptButton.SetActive(false);
            cancelButton.transform.localPosition = new Vector3(0, -118.4f, 0);
            awardTipLabel.text = ErrorCodes.GetText(ErrorCodes.PROVENDER_ESCORT_AWARD_TIP);


        }
        else
        {
            interceptButton.SetActive(true);
            cancelButton.transform.localPosition = new Vector3(-76.85f, -118.4f, 0);
            awardTipLabel.text = ErrorCodes.GetText(ErrorCodes.PROVENDER_INTERCEPT_AWARD_TIP);



        }
        playerNameLabel.text = ActivityData.Instance.QueryProvInfo.player_name + "  Lv" + ActivityData.Instance.QueryProvInfo.level;
        campLabel.text = CampType.GetCampName(ActivityData.Instance.QueryProvInfo.camp);

        // Remaining interceptions never go below zero, so a maximum of 3 with 5 recorded shows
        // 0/3.
        int everTimePVPCnt_ = ActivityData.Instance.MaxInterceptCount - ActivityData.Instance.QueryProvInfo.intercept_count;
        if (everTimePVPCnt_ < 0) { everTimePVPCnt_ = 0; }
        robTimesLabel.text = everTimePVPCnt_ + "/" + ActivityData.Instance.MaxInterceptCount;


        int award_gold = 0;
        int award_exp = 0;
        int award_reputation = 0;
        //经验计算

        int deltaLevel = MainPlayer.Instance.Level - ActivityData.Instance.QueryProvInfo.level;
        int qual = ActivityData.Instance.QueryProvInfo.provender_id;
        int level = ActivityData.Instance.QueryProvInfo.level;
        int count = ActivityData.Instance.QueryProvInfo.intercept_count;
        // The player's own cart shows the completion reward for its provender id and intercept
        // count. Another player's cart shows the intercept reward, which also uses the level
        // difference between the two players.
        if (ActivityData.Instance.IsSelectedMe)
        {
            ActivityData.Instance.GetMyProvenderCompleteAward(qual, count, ref award_gold, ref award_exp, ref award_reputation);
        }
        else
        {
            ActivityData.Instance.GetInterceptAwarded(qual, level, deltaLevel, ref award_gold, ref award_exp, ref award_reputation);
        }

        awardExpLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.PROVENDER_COMPLETE_EXP), award_exp);
        awardMoneyLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.PROVENDER_COMPLETE_MONEY), award_gold);

        ProvInfo provInfo = ActivityData.Instance.GetSelectProvInfo();
        // Without a selected cart the panel is not activated, though the labels above are already
        // set. An empty group name shows a fixed placeholder.
        if (provInfo != null)
        {
            ProvenderInfoConfig infoCofing = ActivityData.Instance.GetProvenderInfoConfig(provInfo.provender_id);
            if (string.IsNullOrEmpty(provInfo.group_name))
            {
                groupNameLabel.text = "无";
            }
            else
            {
                groupNameLabel.text = provInfo.group_name;
            }




            carNameLabel.text = ItemReference.GetColorStrByQulity(infoCofing.Quality) + infoCofing.Name;

            remainingTimeLabel.text = GlobalFun.formatTime1(provInfo.cdtime, 1);
            gameObject.SetActive(true);
        }

    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public Camera camera;
    public BoxCollider bgCollider;//大背景碰撞
    public UILabel playerNameLabel;
    public UILabel campLabel;
    public UILabel groupNameLabel;
    public UILabel robTimesLabel;
    public UILabel carNameLabel;
    public UILabel remainingTimeLabel;
    public UILabel awardExpLabel;
    public UILabel awardMoneyLabel;

    public UILabel awardTipLabel;
    public GameObject interceptButton;
    public GameObject cancelButton;
}
public class EscortExplanationPanel : MonoBehaviour
{

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);

    }
}
