/*
 * Moves one projectile along a parabola in local space and decides whether it is caught or missed.
 * SetProperty stores start point, target height, velocity and vertical acceleration and places the
 * arrow; Start records the start time. Each frame Update first asks BorrowArrows whether the
 * position lies in the boat area and calls OnReceive, otherwise checks whether TargetPosY is
 * reached and calls OnMiss; either way the object is destroyed. Otherwise position, stretch,
 * facing and attached effects are updated.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class Arrow : MonoBehaviour 
{
    int StartPosX;
    int StartPosY;
    int TargetPosY;
    Vector3 Speed;
    float AccelerationY;

    /// <summary>
    /// All motion is computed from time elapsed since this value, not from per-frame steps.
    /// </summary>
    float StartTime;

    /// <summary>
    /// UpdatePosAndScale passes the new scale divided by this to EffectScale, then stores the new
    /// scale here.
    /// </summary>
    float LastScale;

    public virtual void OnReceive()
    {
        Debug.Log("base OnReceive");
    }

    public virtual void OnMiss()
    {
        BorrowArrowManager.Instance.PlayHitWaterEffect(transform.localPosition);
    }

    public void SetProperty(int startx, int starty, int targety, Vector3 speed, float acc)
    {
        // Speed.z divides the vertical speed in setTransform, so it must not be zero; a zero only
        // logs and setup continues.
        if (speed.z == 0)
        {
            Debug.Log("error : speedz cannot be zero!!!!");
        }
        StartPosX = startx;
        StartPosY = starty;
        TargetPosY = targety;
        Speed = speed;
        AccelerationY = acc;
        setTransform(StartPosX, StartPosY, Speed.y, Speed.z);
        // The arrow starts at scale 0.01, capped by the y stretch setTransform just set, and
        // effects start at that same scale.
        float s = 0.01f;
        
        Vector3 S = Vector3.one * s;
        S.y = Math.Min(S.y, transform.localScale.y);
        transform.localScale = S;
        s = Math.Min(S.y, s);
        ActionEventStartEffectOnSelf.EffectScale(transform, s);
        LastScale = s;
    }

    // Use this for initialization
    void Start () 
    {
        StartTime = GameTimer.time;
    }
	
	// Update is called once per frame
	void Update () 
    {
        float h = transform.localPosition.y; 
        if (BorrowArrows.Instance.IsInBoatArea(transform.localPosition.x, h))
        {
            OnReceive();
            Destroy(gameObject);
            return;
        }
        // Taken once the height is below TargetPosY + 0.1; the boat check runs first, so a catch
        // at the target height wins.
        if (h - TargetPosY < 0.1f)
        {
            OnMiss();
            Destroy(gameObject);
            return;
        }
        else
        {
            UpdatePosAndScale();
        }
	}

    void UpdatePosAndScale()
    {
        // Closed-form motion from elapsed t: x = x0 + vx*t, y = y0 + vy*t + a*t*t/2, and vertical
        // speed vy + a*t sets stretch and facing. For example vy 400, a -200 and t 1 give y0 + 300
        // and speed 200.
        float time = GameTimer.time - StartTime;
        float newy = Speed.y + AccelerationY * time;
        float x = StartPosX + Speed.x * time;
        float y = StartPosY + Speed.y * time + AccelerationY * time * time * 0.5f;
        setTransform(x, y, newy, Speed.z);

        // Scale grows from 0.01 to 1 over 1.5 seconds but is capped by the current y stretch from
        // setTransform.
        float s = Math.Min(time / 1.5f, transform.localScale.y);
        if (s < 0.01f)
        {
            s = 0.01f;
        }
        else if (s > 1f)
        {
            s = 1f;
        }

        Vector3 S = Vector3.one * s;
        transform.localScale = S;

        // When Speed.y and AccelerationY have opposite signs, t is the time left until vertical
        // speed reaches zero; within the last 0.5 seconds before that, effects are shrunk to 0.01.
        float t = Math.Abs(Speed.y / AccelerationY) - time;
        if (t > 0 && t < 0.5)
        {
            s = 0.01f;
        }
        ActionEventStartEffectOnSelf.EffectScale(transform, s / LastScale);
        LastScale = s;
    }

    void setTransform(float posx, float posy, float speedy, float speedz)
    {
        Vector3 pos = transform.localPosition;
        pos.x = posx;
        pos.y = posy;
        pos.z = 0;
        transform.localPosition = pos;
        // The y stretch is |speedy / Speed.z| clamped to 0.01..1, so it is shortest where vertical
        // speed is near zero; the arrow is rotated 180 degrees while moving up and unrotated
        // otherwise.
        float s = Math.Abs(speedy / Speed.z);
        if (s > 1f)
        {
            s = 1f;
        }
        else if (s < 0.01f)
        {
            s = 0.01f;
        }
        Vector3 S = transform.localScale;
        S.y = s;
        transform.localScale = S;
        if (speedy > 0)
        {
            transform.localEulerAngles = new Vector3(0, 0, 180);
        }
        else
        {
            transform.localEulerAngles = Vector3.zero;
        }
    }
}

public class ArrowType
{
    public const int INTERGRAL = 0;
    public const int BUFF_INTERGRAL = 1;
    public const int BUFF_COUNT = 2;
}
