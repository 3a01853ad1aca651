/*
 * Spawns double-fire buff arrows: once a prefab is loaded, CreateArrow clones it, attaches a
 * CountBuffArrow and copies Duration and Multiple; it returns null before then.
 */
using UnityEngine;

public class CountBuffArrowFactory : ArrowsFactory {
    public int Duration;
    public int Multiple;

    public CountBuffArrowFactory() {
    }

    override protected Arrow CreateArrow() {
        if (ArrowPrefab_ != null) {
            GameObject obj = GameObject.Instantiate(ArrowPrefab_) as GameObject;
            CountBuffArrow arrow = obj.AddComponent<CountBuffArrow>();
            arrow.Duration = Duration;
            arrow.Multiple = Multiple;
            return arrow;
        }
        return null;
    }
}
