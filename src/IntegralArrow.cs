/*
 * When received, adds Integral to the manager's score at this arrow's position.
 */
using UnityEngine;

public class IntegralArrow : Arrow {
    public int Integral;

    public IntegralArrow() {
    }

    override public void OnReceive() {
        BorrowArrowManager.Instance.ChangeIntegration(Integral, this.transform.localPosition);
    }
}
