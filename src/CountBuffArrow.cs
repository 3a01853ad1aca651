/*
 * When received, starts the manager's double-fire buff for its Duration.
 */
using UnityEngine;

public class CountBuffArrow : Arrow {
    public int Duration;
    public int Multiple;

    public CountBuffArrow() {
    }

    override public void OnReceive() {
        BorrowArrowManager.Instance.StartDoubleCountBuff (Duration);
    }
}
