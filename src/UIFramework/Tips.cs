using System.Reflection;

/// <summary>Texts of the skill tips.</summary>
public static class Tips
{
    /// <summary>
    /// Fills a skill's effect description for one level: each "{name}" in it is replaced by the
    /// value of the level's field of that name (as "{cd}" by levelEffect.cd). Names that are not
    /// fields of the level stay as they are; a null level leaves the text unchanged.
    /// </summary>
    public static void FixedDescript(ref string desc, SkillLevelConfig levelEffect)
    {
        if (string.IsNullOrEmpty(desc) || levelEffect == null)
            return;
        foreach (FieldInfo field in typeof(SkillLevelConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            string key = "{" + field.Name + "}";
            if (desc.Contains(key))
                desc = desc.Replace(key, System.Convert.ToString(field.GetValue(levelEffect)));
        }
    }
}
