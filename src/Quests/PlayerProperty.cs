namespace Quest
{
    /// <summary>
    /// The properties of the main player that quest conditions may depend on; the player tells the
    /// current quests which one changed (All when any may have, e.g. a quest was just accepted).
    /// </summary>
    [System.Flags]
    public enum PlayerProperty
    {
        Level = 0x01,
        Camp = 0x02,
        Group = 0x04,
        BagItem = 0x08,
        Skill = 0x10,
        All = Level | Camp | Group | BagItem | Skill,
    }
}
