/*
 * Spawns double-score buff arrows: clones the loaded prefab, attaches an IntegralBuffArrow and
 * copies Duration and Multiple onto it; returns null until a prefab is set.
 */
using UnityEngine;

public class IntegralBuffArrowFactory : ArrowsFactory {
    public int Duration;
    public int Multiple;

    public IntegralBuffArrowFactory() {
    }

    override protected Arrow CreateArrow() {
        if (ArrowPrefab_ != null) {
            GameObject obj = GameObject.Instantiate(ArrowPrefab_) as GameObject;
            IntegralBuffArrow arrow = obj.AddComponent<IntegralBuffArrow>();
            arrow.Duration = Duration;
            arrow.Multiple = Multiple;
            return arrow;
        }
        return null;
    }
}
