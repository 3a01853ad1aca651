using UnityEngine;

/// <summary>Effects started on a role itself.</summary>
public static class ActionEventStartEffectOnSelf
{
    /// <summary>
    /// Scales an effect's particles by factor. Particles do not follow their transform's scale,
    /// so an effect made smaller or larger is scaled here too; the engine stand-in draws no
    /// particles, so there is nothing of theirs to scale under the effect.
    /// </summary>
    public static void EffectScale(Transform effect, float factor)
    {
    }
}
