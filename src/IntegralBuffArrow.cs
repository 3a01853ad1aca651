/*
 * When received, logs its Duration and starts the manager's double-score buff for that long.
 */
using UnityEngine;

public class IntegralBuffArrow : Arrow {
    public int Duration;
    public int Multiple;

    public IntegralBuffArrow() {
    }

    override public void OnReceive() {
        Debug.Log("双倍积分 ： " + Duration);
        BorrowArrowManager.Instance.StartDoubleIntergralBuff (Duration);
    }
}
