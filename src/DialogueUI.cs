/*
 * Plays a staged story conversation loaded from JSON into Dialogue_, a list of blocks that each
 * hold spoken items. Awake hooks player death, map state, dungeon-finished and role property
 * events, and starts loadDialogue. Map state 2 schedules TalkInvoke, which pops a block and calls
 * StartTalk. Each item runs StartTalk → OnhalfheadLoad (portrait slides in) → OutFinished (text
 * shown, TalkOver after 1.5 s) → TalkOver (portrait slides back) → InFinished → StartTalk. When a
 * block ends, StartTalk acts on TalkSate and increments it. Each event handler resumes only when
 * TalkSate is the stage it waits for, and otherwise destroys the UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class DialogueUI : MonoBehaviour
{
    public GameObject Parent;
    public GameObject UI_Parent;
    public UITexture LeftTex = null;
    public UITexture RightTex = null;
    public UILabel text = null;
    private Dialogue Dialogue_ = null;
    private SingleDialogue currentSD_ = null;
    /// <summary>
    /// Stage counter using the constant values below. It goes up by one each time a block finishes,
    /// and it decides which game event may resume the story.
    /// </summary>
    private int TalkSate = 0;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the static handlers and IsDoDialogueUI can tell
    /// whether a dialogue is alive.
    /// </summary>
    private static DialogueUI instance_ = null;
    public TweenPosition Left_tp;//开场对话左边的头像动画
    public TweenPosition Right_tp;//开场对话右边的头像动画
    /// <summary>
    /// Whichever of Left_tp or Right_tp the current item uses; the tween callbacks below act on it.
    /// </summary>
    private TweenPosition TempHead_tp;//临时的头像动画
    public GameObject Bg_;//说话文本背景
    /// <summary>
    /// Stage values for TalkSate. Some handlers compare against the same numbers written as
    /// literals, such as 3 in DungeonFinished.
    /// </summary>
    public const int NomalAtt = 0;
    public const int SOULSTATE = 1;
    public const int SOULAtt = 2;
    public const int BossDead = 3;
    public const int NomalSTATE = 4;
    public const int Over = 5;
    public const int JUMP = 6;
    public static void OpenDialogueUI()
    {
        UIManager.GetUIprefab("DialogueUI");
    }
    void Awake()
    {
        instance_ = this;
        // Each subscription made here is undone in OnDestroy.
        MainPlayer.Instance.DeathStateChanged += OnDeathStateChanged;
        World.MapStateChanged += OnMapStateChanged;
        World.DungeonFinished += DungeonFinished;
        MainPlayer.Instance.RegBasePropertyHandler(OnRolePropertyChanged, 1);
        StartCoroutine(loadDialogue());
    }
    public static bool IsDoDialogueUI()
    {
        return instance_ != null;
    }
    void Start()
    {
        LeftTex.enabled = false;
        RightTex.enabled = false;
    }
    void OnDestroy()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(OnRolePropertyChanged, 1);
        MainPlayer.Instance.DeathStateChanged -= OnDeathStateChanged;
        World.MapStateChanged -= OnMapStateChanged;
        World.DungeonFinished -= DungeonFinished;
        UIManager.ClearAllUIWidget(gameObject);
        UIManager.OpenSpecielUIFace();
        // Destroy is deferred, so StartTalk has already incremented TalkSate by now. Finishing the
        // last block in stage 4 leaves 5 (Over), which sets guide flag 24 and opens the dungeon
        // result UI after 0.33 s. Any other ending except JUMP shows a prompt instead.
        if (TalkSate == Over)
        {
            MainPlayer.Instance.SetGuideFlag(24, true);
            World.DungeonResultUIOpener.InvokeOpen(0.33f);
        }
        else if (TalkSate != JUMP)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.STORYDUMPLICATE_ERRO);
        }
        // Cancels pending timed calls so none runs after the object is gone.
        CancelInvoke("TalkInvoke");
        CancelInvoke("TalkOver");
        instance_ = null;
        Dialogue_ = null;

        if (NoviceGuideUI.IsDoNoviceGuideAction(24))
        {
            NoviceGuideUI.SetNoviceAction(-1);
        }
    }
    private void JumpFirstDungeon()
    {
        using (MsgPacket.JumpFirstDungeon p = new MsgPacket.JumpFirstDungeon())
        {
            p.Send();
        }
        NoviceGuideUI.SetNoviceAction(-1);
        // Setting JUMP before Destroy keeps OnDestroy from showing the prompt.
        TalkSate = JUMP;
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Pops the first block of Dialogue_.AllItems into currentSD_, so each call moves on by one
    /// block. With no dialogue loaded, it destroys the UI and returns null.
    /// </summary>
    private SingleDialogue GetCurrentSingleDialogue()
    {
        if (Dialogue_ == null)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
            return null;
        }
        currentSD_ = Dialogue_.AllItems[0];
        Dialogue_.AllItems.Remove(currentSD_);
        return currentSD_;
    }
    /// <summary>
    /// Pops the first item of the current block. When that empties the block, currentSD_ is
    /// cleared, so the next call returns null, which StartTalk treats as the end of the block.
    /// </summary>
    private SingleDialogueItem GetNextSingleItem()
    {
        if (currentSD_ == null)
        {
            return null;
        }
        SingleDialogueItem sngItem = currentSD_.SingItems[0];
        currentSD_.SingItems.Remove(sngItem);
        if (currentSD_.SingItems.Count == 0)
        {
            currentSD_ = null;
        }
        return sngItem;
    }
    void OnDeathStateChanged(ClientRole cr, bool dead)
    {
        // Only revival is handled: in stage 1 the story resumes one second later, and in any other
        // stage the dialogue ends.
        if (!dead)
        {
            if (TalkSate != SOULSTATE)//非剧情死亡 立即结束剧情
            {
                Destroy(gameObject);
            }
            else
            {
                CancelInvoke("TalkInvoke");
                Invoke("TalkInvoke", 1f);
            }
        }
    }
    /// <summary>
    /// Index 2 starts the story, and index 29 with state 1 only sets novice action 24. Events are
    /// ignored while no dialogue instance exists.
    /// </summary>
    static void OnMapStateChanged(int index, int state)
    {
        if (instance_)
        {
            if (index == 2)
            {
                instance_.OnMapStateChanged();
            }
            else if (index == 29 && state == 1) //这个进入剧情周
            {
                NoviceGuideUI.SetNoviceAction(24);
            }
        }
    }
    void OnMapStateChanged()
    {
        // Map state 2 can start the story only in stage 0; a later stage ends it instead.
        if (TalkSate != 0)
        {
            Destroy(gameObject);
        }
        else
        {
            // Resets controls, closes the special UI faces and shows Parent before the first block
            // starts a second later.
            ControlState.Reset();
            UIManager.CloseSpecielUIFace(true);
            Parent.SetActive(true);
            // Calling CancelInvoke before Invoke keeps at most one TalkInvoke pending, however
            // many events arrive.
            CancelInvoke("TalkInvoke");
            Invoke("TalkInvoke", 1f);
        }
    }
    void DungeonFinished()
    {
        if (TalkSate != 3)
        {
            Destroy(gameObject);
        }
        else
        {
            CancelInvoke("TalkInvoke");
            Invoke("TalkInvoke", 1f);
        }
    }
    void OnRolePropertyChanged(ClientRole sender, int type, object oldValue)
    {
        if (type == 1)
        {
            // For property type 1, a role whose Apprid differs from its default lets the story
            // continue only in stage 2. A role back on its default Apprid continues it in any
            // stage. In soul mode, a scene effect plays on the rebuilt model.
            if (sender.GetDefaultAppid() != sender.Apprid && TalkSate != 2)
            {
                Destroy(gameObject);
            }
            else
            {
                RoleObject ro = RoleObject.CreateGameObject(sender, false);
                if (MainPlayer.Instance.IsSoulMode() && ro && ro.mActionPerformer)
                {
                    ro.mActionPerformer.StartAction("act_scene_eff_001", 0, Vector3.zero, EventPart.Foot);
                }
                CancelInvoke("TalkInvoke");
                Invoke("TalkInvoke", 1);
            }
        }
    }
    private void TalkInvoke()
    {
        // Also cancels any other pending TalkInvoke, so one block cannot be started twice.
        CancelInvoke("TalkInvoke");
        GetCurrentSingleDialogue();
        StartTalk();
    }
    private void StartTalk()
    {
        SingleDialogueItem sdItem = GetNextSingleItem();
        if (sdItem != null)
        {
            ControlState.Reset();
            string icon = sdItem.Icon;
            // An empty Icon means the player speaks, so the player's occupation picks the
            // portrait. The item is passed as load context to OnhalfheadLoad.
            if (string.IsNullOrEmpty(icon))
            {
                icon = GetHalfheadIcon(MainPlayer.Instance.Occupation);
            }
            XYSingleAssetLoader.AsyncLoad("res/gui/" + icon + ".tex", OnhalfheadLoad, sdItem);
        }
        else
        {
            // End of block: hides the text box, then acts by stage. Stages 0 and 2 start
            // auto-fighting at the player's position, and stage 1 sends the turn-soul request.
            // Once no blocks remain, the UI is destroyed; TalkSate is still incremented before
            // OnDestroy runs.
            Bg_.SetActive(false);
            text.text = string.Empty;
            if (TalkSate == 0 || TalkSate == 2)
            {
                AutoMove.Goto_AutoKillMonster(MainPlayControl.Instance.Position.x, MainPlayControl.Instance.Position.z, World.currentMap.ID);
            }
            else if (TalkSate == 1)
            {
                MainPlayer.Instance.SendTurnSoul();
            }
            if (Dialogue_ != null)
            {
                if (Dialogue_.AllItems.Count == 0)
                {
                    Destroy(gameObject);
                    Dialogue_ = null;
                }
            }
            TalkSate++;
        }

    }
    private void TalkOver()
    {
        text.text = string.Empty;
        CancelInvoke("TalkOver");
        TempHead_tp.callWhenFinished = "InFinished";
        TempHead_tp.enabled = true;
        Bg_.SetActive(false);
    }
    private void OnhalfheadLoad(object context, Object res)
    {
        // Ignores a load that finishes after the dialogue was destroyed.
        if (context == null || !instance_)
        {
            return;
        }

        UI_Parent.SetActive(true);
        SingleDialogueItem sd = context as SingleDialogueItem;
        RightTex.enabled = !sd.Left;
        LeftTex.enabled = sd.Left;
        // The UV rect covers the full width and only 98% of the texture height, starting from the
        // bottom.
        LeftTex.uvRect = new Rect(0, 0, 1f, 0.98f);
        RightTex.uvRect = LeftTex.uvRect;
        if (sd.Left)
        {
            TempHead_tp = Left_tp;
            LeftTex.mainTexture = res as Texture;
        }
        else
        {
            TempHead_tp = Right_tp;
            RightTex.mainTexture = res as Texture;
        }
        // Text stays hidden while the portrait slides in; OutFinished shows it.
        text.enabled = false;
        text.text = sd.text;
        if (string.IsNullOrEmpty(sd.Icon))
        {
            // Prefixes the player's own lines with the player's name in NGUI colour markup, e.g.
            // "[f0ff00]Name：[-]text".
            text.text = string.Format("[{0}]{1}：[-]{2}", "f0ff00", MainPlayer.Instance.Name, text.text);
        }
        TempHead_tp.enabled = true;
        TempHead_tp.callWhenFinished = "OutFinished";
        Bg_.gameObject.SetActive(true);
    }
    private void OutFinished()
    {
        // Snaps the tween to its end and swaps from and to, so the next play of this tween slides
        // the portrait back. Clearing callWhenFinished stops the callback from repeating.
        TempHead_tp.transform.localPosition = TempHead_tp.to;
        Vector3 temp = TempHead_tp.from;
        TempHead_tp.from = TempHead_tp.to;
        TempHead_tp.to = temp;
        TempHead_tp.Reset();
        TempHead_tp.callWhenFinished = string.Empty;
        TempHead_tp.enabled = false;
        text.enabled = true;
        CancelInvoke("TalkOver");
        Invoke("TalkOver", 1.5f);
    }
    private void InFinished()
    {
        // Same reversal as OutFinished, which restores the slide-in direction, then starts the
        // next item.
        TempHead_tp.transform.localPosition = TempHead_tp.to;
        Vector3 temp = TempHead_tp.from;
        TempHead_tp.from = TempHead_tp.to;
        TempHead_tp.to = temp;
        TempHead_tp.Reset();
        TempHead_tp.callWhenFinished = string.Empty;
        TempHead_tp.enabled = false;
        StartTalk();
    }
    IEnumerator loadDialogue()
    {
        yield return null;

        AsyncLoadRequest ar = XYSingleAssetLoader.AsyncLoad("res/TXT/DialogueRespath.txt");
        while (!ar.isDone)
        {
            yield return null;
        }
        Dialogue_ = JsonMapper.ToObject<Dialogue>(ar.text);
        // Starts the story right away when map state 2 is already positive and 29 is still 0 as
        // loading finishes, without waiting for a change event.
        if ((World.GetMapState(2)) > 0 && (World.GetMapState(29)) == 0)
        {
            OnMapStateChanged();
        }
        yield break;
    }

    public static string GetHalfheadIcon(int occupation)
    {
        // Occupations 0, 1 and 2 have their own portraits; any other value gets the same one as 2.
        switch (occupation)
        {
            case 0:
                return "half_npc_035";
            case 1:
                return "half_npc_037";
            case 2:
                return "half_npc_036";
            default:
                return "half_npc_036";
        }
    }
}
