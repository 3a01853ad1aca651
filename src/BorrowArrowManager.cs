/*
 * Runs one round of the arrow-catching minigame as a lazily created singleton. Start builds one
 * arrow transmitter per configured entry and stamps the start time, and Update, called each frame
 * by BorrowArrows, advances the transmitters and the two timed buffs. Update calls Stop once the
 * configured time has passed. Arrows report catches back through ChangeIntegration,
 * StartDoubleIntergralBuff and StartDoubleCountBuff, and each state change is announced through
 * the events the UI subscribes to. A start time of 0 means not running, both for the round and for
 * each buff.
 */
using UnityEngine;
using System;

public partial class BorrowArrowManager
{
    static BorrowArrowManager instance_;
    /// <summary>
    /// Circular list whose head is its own sentinel: a walk starts at next and stops on reaching
    /// the head again. Each entry is an ArrowsFactory.
    /// </summary>
    PList ArrowTransmitters = new PList();
    public int StartTime = 0;
    public GameObject ArrowContainter;

    // 本次发射总积分
    int Integration_;

    #region 双倍积分计时
    int DoubleIntergralBuffDuration = 1000; // 持续时间
    int IntergralBuffStartTime = 0; //开始时间
    #endregion
    #region 双倍连发计时
    int DoubleCountBuffDuration = 1000;
    int CountBuffStartTime = 0;
    #endregion

    #region UI委托事件
    public event Action<int> OnIntegralChanged;
    public event Action<int> OnStartDoubleIntegralBuff;
    public event Action OnStopDoubleIntegralBuff;
    public event Action<int> OnStartDoubleCountBuff;
    public event Action OnStopDoubleCountBuff;
    public event Action OnFinishGame;
    public event Action<int, Vector3> OnGetScore;
    #endregion

    #region Instance(单例)
    static public BorrowArrowManager Instance {
        get {
            if (instance_ == null) {
                instance_ = new BorrowArrowManager();
            }
            return instance_;
        }
    }
    #endregion

    /// <summary>
    /// Resets the score and timers to their defaults and unlinks every transmitter; next is read
    /// before Remove so unlinking a node does not end the walk.
    /// </summary>
    public void ReleaseArrowResource() {
        StartTime  = 0;
        Integration = 0;
        DoubleIntergralBuffDuration = 1000;
        DoubleCountBuffDuration = 1000;
        IntergralBuffStartTime  = 0;
        CountBuffStartTime = 0;

        PListNode node = ArrowTransmitters.next;
        while (node != ArrowTransmitters) {
            PListNode next = node.next;
            ArrowTransmitters.Remove (node);
            node = next;
        }
    }

    #region "创建函数"
    /// <summary>
    /// Maps the config's Type to a factory subclass, copying Score into its integral or multiplier
    /// and Time into its buff duration; an unknown Type yields null. The prefab loads
    /// asynchronously with the factory as context, so the factory starts firing only once
    /// LoadArrowResComplete runs.
    /// </summary>
    ArrowsFactory CreateTransmitter(ArrowConfig cfg) {
        if (cfg == null) {
            return null;
        }
        ArrowsFactory factory = null;
        if (cfg.Type == (int)Type.Integral) {
            factory = new IntegralArrowFactory();
            IntegralArrowFactory integralFactory = (factory as IntegralArrowFactory);
            integralFactory.Integral = cfg.Score;
        } else if (cfg.Type == (int)Type.IntegralBuff) {
            factory = new IntegralBuffArrowFactory();
            IntegralBuffArrowFactory integralbuffFactory = (factory as IntegralBuffArrowFactory);
            integralbuffFactory.Multiple = cfg.Score;
            integralbuffFactory.Duration = cfg.Time;
        } else if (cfg.Type == (int)Type.CountBuff) {
            factory = new CountBuffArrowFactory();
            CountBuffArrowFactory countbuffFactory = (factory as CountBuffArrowFactory);
            countbuffFactory.Multiple = cfg.Score;
            countbuffFactory.Duration = cfg.Time;
        }
        
        if (factory != null) {
            factory.SetType (cfg.Type);
            factory.SetMoveProperty (40, 50, -90, -80, -140, 140, new Vector3 (20, 80, 80), -80);
            factory.SetLaunchProperty (cfg.Interval, (cfg.Rate / 100));
        }
        XYSingleAssetLoader.AsyncLoad(cfg.Res, LoadArrowResComplete, factory);
        return factory;
    }

    // 载入箭矢成功回调
    public void LoadArrowResComplete(object context, UnityEngine.Object res) {
        ArrowsFactory factory = context as ArrowsFactory;
        if (factory != null && res != null) {
            factory.ArrowPrefab = res as GameObject;
            factory.start (factory.Interval);
        }
    }
    #endregion

    /// <summary>
    /// A fresh container object is made each round; if no arrows are configured, the method returns
    /// before StartTime is set, so Update stays idle.
    /// </summary>
    public void Start() {
        ArrowContainter = new GameObject("ArrowContainter");

        if (MiscBorrowArrow.config.Arrow == null) {
            Debug.Log("未配置箭矢发射器");
            return;
        }

        for (int i = 0; i < MiscBorrowArrow.config.Arrow.Length; i++) {
            ArrowsFactory factory = CreateTransmitter(MiscBorrowArrow.config.Arrow[i]);
            // A null transmitter from an unknown type is not added to the list.
            if (factory != null) {
                ArrowTransmitters.Add(factory);
            }
        }
        
        // Resetting through the property raises OnIntegralChanged only if the previous total was
        // non-zero.
        Integration = 0;
        StartTime = GameTimer.mtime;
    }

    public void Update() {
        if (StartTime == 0) {
            return;
        }
        int time = GameTimer.mtime - StartTime;
        if ((GameTimer.mtime - StartTime) >  MiscBorrowArrow.config.Time * 1000) {
            Stop();
        }

#region 箭矢发射器
        PListNode node = ArrowTransmitters.next;
        while (node != ArrowTransmitters) {
            PListNode next = node.next;
            ArrowsFactory factory = node as ArrowsFactory;

            int partitionCount = 4;
            // Difficulty ramps in four equal slices. With config.Time 60 each slice is 15000, so
            // at time 20000 indx is 1 and TimeMultiple is 1 + 1/3 ≈ 1.33; it reaches 2.0 from
            // 45000 on.
            int indx = time / ((MiscBorrowArrow.config.Time * 1000) / partitionCount);

            factory.TimeMultiple = 1 + 1.0f * indx / (partitionCount - 1);
            factory.Update ();

            node = next;
        }
#endregion

        UpdateBuff();
    }

    /// <summary>
    /// Runs once per round because StartTime is zeroed first; it stops each transmitter, removes
    /// the arrow container and raises OnFinishGame.
    /// </summary>
    public void Stop() {
        if (StartTime != 0) {
            StartTime = 0;
            PListNode node = ArrowTransmitters.next;
            while (node != ArrowTransmitters) {
                PListNode next = node.next;
                ArrowsFactory factory = node as ArrowsFactory;
                if (factory != null) {
                    factory.Stop ();
                }
                node = next;
            }

            ArrowContainter.SetActive(false);
            GameObject.Destroy(ArrowContainter);
            if (OnFinishGame != null) {
                OnFinishGame();
            }
        }
        
    }

    /// <summary>
    /// The position is boxed as the load context; the callback unboxes it, places the effect there
    /// and attaches AutoDelete so the effect is destroyed 1000 mtime units later.
    /// </summary>
    public void PlayHitWaterEffect(Vector3 pos) {
        XYSingleAssetLoader.AsyncLoad("res/effect/e_hit_water_01.go", OnLoadEffectPath, (object)pos);
    }

    public void OnLoadEffectPath(object context, UnityEngine.Object res) {
        GameObject go = res as GameObject;
        Vector3 pos = (Vector3)context;
        go.transform.localPosition = pos;

        AutoDelete au = go.AddComponent<AutoDelete>();
        au.Duration = 1000;
    }

    /// <summary>
    /// The setter raises OnIntegralChanged only on an actual change, so assigning the same total is
    /// silent.
    /// </summary>
    public int Integration {
        get {return Integration_;}
        set {
            if (Integration_ != value) {
                Integration_ = value;
                if (OnIntegralChanged != null) {
                    OnIntegralChanged(Integration_);
                }
            }
        }
    }

    #region "Buff操作"
    /// <summary>
    /// Doubles the gain while the double-score buff is active and reports that value with its
    /// position, then clamps the total at 0. For example, with a total of 10 and integ -8 under the
    /// buff, -16 + 10 = -6 becomes 0.
    /// </summary>
    public void ChangeIntegration(int integ, Vector3 pos) {
        if (IntergralBuffStartTime != 0) {
            integ *= 2;
        }

        if (OnGetScore != null) {
            OnGetScore(integ, pos);
        }
        integ += Integration;
        if (integ < 0 ) {
            integ = 0;
        }
        Instance.Integration = integ;
    }

    public void StartDoubleIntergralBuff(int duration) {
        IntergralBuffStartTime = GameTimer.mtime;
        DoubleIntergralBuffDuration = duration;
        if (OnStartDoubleIntegralBuff != null) {
            OnStartDoubleIntegralBuff(duration);
        }
    }

    public void StopDoubleIntergralBuff() {
        IntergralBuffStartTime = 0;
        if (OnStopDoubleIntegralBuff != null) {
            OnStopDoubleIntegralBuff();
        }
    }

    
    /// <summary>
    /// Halves each transmitter's Interval only when the buff is not already active, so a repeat
    /// pickup just restarts the timer with the new duration. StopDoubleCountBuff doubles the
    /// interval back once.
    /// </summary>
    public void StartDoubleCountBuff(int duration) {
        if (CountBuffStartTime == 0) {
            PListNode node = ArrowTransmitters.next;
            while (node != ArrowTransmitters) {
                PListNode next = node.next;
                ArrowsFactory factory = node as ArrowsFactory;
                factory.Interval /= 2;

                node = next;
            }
        }

        CountBuffStartTime = GameTimer.mtime;
        DoubleCountBuffDuration  = duration;
        if (OnStartDoubleCountBuff != null) {
            OnStartDoubleCountBuff(duration);
        }
    }

    public void StopDoubleCountBuff() {
        if (CountBuffStartTime != 0) {
            PListNode node = ArrowTransmitters.next;
            while (node != ArrowTransmitters) {
                PListNode next = node.next;
                ArrowsFactory factory = node as ArrowsFactory;
                factory.Interval *= 2;

                node = next;
            }
        }
        CountBuffStartTime = 0;
        if (OnStopDoubleCountBuff != null) {
            OnStopDoubleCountBuff();
        }
    }

    /// <summary>
    /// Ends each buff once its duration has elapsed since its start, which also raises the matching
    /// stop event.
    /// </summary>
    void UpdateBuff() {
        int time = GameTimer.mtime;
        if (IntergralBuffStartTime != 0 && (time - IntergralBuffStartTime) >= DoubleIntergralBuffDuration) {
            StopDoubleIntergralBuff ();
        }
        if (CountBuffStartTime != 0 && (time - CountBuffStartTime) >= DoubleCountBuffDuration) {
            StopDoubleCountBuff ();
        }
    }
#endregion
}
