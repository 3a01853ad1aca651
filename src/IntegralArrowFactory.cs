/*
 * Spawns scoring arrows by cloning the loaded prefab and attaching an IntegralArrow with this
 * factory's Integral; returns null while no prefab is loaded.
 */
using UnityEngine;

public class IntegralArrowFactory : ArrowsFactory {
    public int Integral;

    public IntegralArrowFactory() {
    }

    override protected Arrow CreateArrow() {
        if (ArrowPrefab_ != null) {
            GameObject obj = GameObject.Instantiate(ArrowPrefab_) as GameObject;
            IntegralArrow arrow = obj.AddComponent<IntegralArrow>();
            arrow.Integral = Integral;
            return arrow;
        }
        return null;
    }
}
