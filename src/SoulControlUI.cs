/*
 * Drives the soul-switch button. It is shown only when a main soul exists and
 * FuncOpenDefine.IsOpen(104) holds. It sends the switch request on click and, each frame, scales a
 * vertical bar for the active soul time or the cooldown. The timer fields are reset from the main
 * soul's turn_time on entering soul mode, after a click that is not refused, and whenever the
 * button is re-evaluated. Handlers are added to MainPlayer events in Awake and removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System;
public class SoulControlUI : MonoBehaviour {
    public Transform soultimeSprite;
    public GameObject effect;
    public GameObject effect1;
    private float length;
    private float total_turn_time;
    private float turn_time;
	public Camera camera_;
	void Awake ()
	{
                MainPlayer.Instance.OnEnterSoul += new Action<bool>(OnEnterSoul);
                MainPlayer.OnSoulChanged += new Action<int,int>(OnSoulPropertyChange);
		// length is the bar's full height, and every later bar height is a fraction of it.
		length = soultimeSprite.localScale.y;
		Vector3 tmp = soultimeSprite.localScale;
		tmp.y = length;
		soultimeSprite.localScale = tmp;
        OnDetailUIAfterLoadLevel();
	}

    void OnDestroy()
    {
        // Removing through new delegate instances works because delegates compare equal by target
        // and method.
        MainPlayer.OnSoulChanged -= new Action<int, int>(OnSoulPropertyChange);
        MainPlayer.Instance.OnEnterSoul -= new Action<bool>(OnEnterSoul);
    }


	void OnLevelWasLoaded ()
	{
		StartCoroutine (DoNoviceGuide ());
	}

	
	IEnumerator DoNoviceGuide ()
	{
		// After a 0.3 s delay, guide action 10 starts only when every listed condition holds, and
		// it points the arrow at this object's OnClick.
		yield return new WaitForSeconds(.3f);
		if(FuncOpenDefine.IsOpen(104) 
		   && MainPlayer.Instance.MainSoul != null 
		   && !MainPlayer.Instance.IsSoulMode() 
		   && MainPlayer.Instance.CDGetSoul().remain == 0 
		   && !World.IsCity() 
		   && !NoviceGuideUI.IsDoNoviceGuideOrFuncOpen() 
		   && !MainPlayer.Instance.IsGuideFlagSet(10))
		{
			NoviceGuideUI.SetNoviceAction(10);
			NoviceGuideUI.SetGuideUI_static(MianFaceUI.instance_.camera_, gameObject, "OnClick",  gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickPlaySoulStr),true, null);
		}
	}
	

    private void OnDetailUIAfterLoadLevel()
    {
        // Hiding the object leaves the timers untouched. When it is shown, the turn times are
        // reloaded from the main soul.
        gameObject.SetActive(MainPlayer.Instance.MainSoul != null && FuncOpenDefine.IsOpen(104));
        if (gameObject.activeInHierarchy)
        {
            OnEnterSoul(true);
        }
    }

    private void OnSoulPropertyChange(int index, int index2)
    {
        OnDetailUIAfterLoadLevel();
    }


    void OnEnterSoul(bool insoul)
    {
	    if(insoul){
			total_turn_time = MainPlayer.Instance.MainSoul.Prop.turn_time;
			turn_time = total_turn_time;
		}
    }
    void OnClick()
    {
		if (NoviceGuideUI.IsDoNoviceGuideAction(10))
		{
			NoviceGuideUI.SetNoviceAction(-1);
		}
        // The click is refused while in soul mode or while cooldown remains. Otherwise the timers
        // are reset locally right after the request is sent, without waiting for a reply.
        if (MainPlayer.Instance.IsSoulMode() || MainPlayer.Instance.CDGetSoul().remain > 0)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.CHANGE_SOUL_CD), MainPlayer.Instance.MainSoul.Prop.Name), false, 0lu, 40, 1.5f);
            return;
        }
        MainPlayer.Instance.SendTurnSoul();
        total_turn_time = MainPlayer.Instance.MainSoul.Prop.turn_time;
        turn_time = total_turn_time;
    }
    void Update()
    {
        if (MainPlayer.Instance.IsSoulMode())
        {
            effect.SetActive(false);
            effect1.SetActive(false);
            turn_time -= Time.deltaTime;
            Vector3 tmp1 = soultimeSprite.localScale;
			// The bar shrinks with the remaining time. With length 1, total_turn_time 10 and 4 s
			// passed, turn_time is 6 and the height is 0.6. Heights at or below zero are clamped
			// to 0.01.
			tmp1.y = length * (turn_time / total_turn_time);
			tmp1.y = tmp1.y <= 0.0f ? 0.01f : tmp1.y;
            soultimeSprite.localScale = tmp1;
        }
        else if (MainPlayer.Instance.CDGetSoul().remain > 0)
        {
            effect.SetActive(false);
            effect1.SetActive(false);
            SoulReference tmp_ref = MainPlayer.Instance.MainSoul.Prop;
            Vector3 tmp = soultimeSprite.localScale;
            // The bar refills over the cooldown, using CD minus total_turn_time × 1000 as the
            // denominator. With CD 30000 and total_turn_time 10 that is 20000, so remain 5000
            // gives 1 − 0.25 = 0.75 of length.
            tmp.y = length * (1f - MainPlayer.Instance.CDGetSoul().remain / (tmp_ref.CD - total_turn_time * 1000));
			tmp.y = tmp.y <= 0.0f ? 0.01f : tmp.y;
            soultimeSprite.localScale = tmp;
        }
        else
        {
            effect.SetActive(true);
            effect1.SetActive(true);
        }
    }
}
