/*
 * Spawns arrows at random positions on a timer. SetMoveProperty and SetLaunchProperty set spawn
 * ranges, velocity, acceleration, interval and percent rate; start arms the loop and Stop disarms
 * it. Update turns elapsed GameTimer.mtime into a number of spawn ticks, and Create rolls each
 * tick against Rate and asks the subclass's CreateArrow for an instance, placing it under
 * BorrowArrowManager's arrow container. TimeMultiple above 1 speeds everything up: shorter
 * interval, higher launch speed and stronger acceleration.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class ArrowsFactory : PListNode 
{
    public const int ArrowsFactoryType_Integraltion = 1;
    public const int ArrowsFactoryType_Integraltion_Buff = 2;
    public const int ArrowsFactoryType_Count_Buff = 3;

    int Type;
    int StartPosYBottom;
    int StartPosYTop;
    int EndPosYBottom;
    int EndPosYTop;
    int PosXRight;
    int PosXLeft;
    Vector3 Speed;
    float AccelerationY;
    /// <summary>
    /// Reset to 1 by SetMoveProperty.
    /// </summary>
    public float TimeMultiple;

    public int Interval;
    public int Rate;

    bool IsLoop;
    /// <summary>
    /// Time, in GameTimer.mtime units, of the last spawn tick already accounted for.
    /// </summary>
    int LastCreateTime;

    protected GameObject ArrowPrefab_ = null;

    public GameObject ArrowPrefab
    {
        set
        {
            ArrowPrefab_ = value;
            ArrowPrefab_.transform.localPosition = new Vector3(0, 0, 1000);
        }
    }

    public void SetType(int type)
    {
        Type = type;
    }

    public void SetMoveProperty(int startYBottom, int startYTop, int endYBottom, int endYTop, int xLeft, int xRight, Vector3 speed, int accY)
    {
        StartPosYBottom = startYBottom;
        StartPosYTop = startYTop;
        EndPosYBottom = endYBottom;
        EndPosYTop = endYTop;
        PosXRight = xRight;
        PosXLeft = xLeft;
        Speed = speed;
        AccelerationY = accY;
        TimeMultiple = 1;
    }

    public void SetLaunchProperty(int interval, int rate)
    {
        Interval = interval;
        Rate = rate;
    }

    public void start(int time = 0)
    {
        LastCreateTime = GameTimer.mtime + time;
        IsLoop = true;
    }

    public void Stop()
    {
        Debug.Log("arrowfactry Stop");
        IsLoop = false;
    }

    public void Update()
    {
        if (!IsLoop)
            return;
        int span = GameTimer.mtime - LastCreateTime;
        // The step shrinks as TimeMultiple grows. For example, 1.5 gives 0.75 times Interval and 3
        // or more gives the minimum step of 1.
        int interval = Mathf.Max(1, (int)(Interval * (1 - 0.5 * (TimeMultiple - 1))));
        int tocreate = span / interval;
        // Only whole intervals are consumed, so leftover time carries into the next call: span 250
        // with interval 100 gives 2 spawns and keeps 50.
        LastCreateTime += tocreate * interval;
        // At most five spawn attempts per call; ticks beyond that are dropped rather than
        // deferred, because LastCreateTime has already advanced past them.
        if (tocreate > 5)
            tocreate = 5;
        if (tocreate > 0)
            Create(tocreate);
    }

    /// <summary>
    /// Subclasses return a new Arrow; the base returns null, which Create skips.
    /// </summary>
    protected virtual Arrow CreateArrow()
    {
        Debug.Log("base CreateArrow");
        return null;
    }

    void Create(int count)
    {
        for (int i = 0; i < count; ++i)
        {
            int r = UnityEngine.Random.Range(0, 100);
            // Rate is a percent chance over 0..99: Rate 100 always spawns, Rate 0 never.
            if (r >= Rate)
                continue;
            // Integer Random.Range excludes its upper bound, so StartPosYTop, PosXRight and
            // EndPosYTop are never picked; the x speed is a float in [-Speed.x, Speed.x].
            int py = UnityEngine.Random.Range(StartPosYBottom, StartPosYTop);
            int px = UnityEngine.Random.Range(PosXLeft, PosXRight);
            int ey = UnityEngine.Random.Range(EndPosYBottom, EndPosYTop);

            float speedx = UnityEngine.Random.Range(-Speed.x, Speed.x);
            Arrow arrow = CreateArrow();
            if (arrow != null && BorrowArrowManager.Instance.ArrowContainter != null)
            {
                arrow.transform.parent = BorrowArrowManager.Instance.ArrowContainter.transform;
                Vector3 speed = Speed;
                speed.x = speedx;
                // Vertical launch speed scales by 1 + (TimeMultiple - 1) / 2 and acceleration by
                // TimeMultiple: with TimeMultiple 2, speed.y is 1.5 times and acceleration 2
                // times.
                speed.y = Speed.y * (1 + (TimeMultiple - 1) / 2);
                arrow.SetProperty(px, py, ey, speed, AccelerationY * TimeMultiple);
            }
        }
    }

    public bool IsIntegralFactory()
    { 
        return Type == ArrowsFactoryType_Integraltion;
    }
}
