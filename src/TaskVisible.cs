/// <summary>
/// Hides the task UI for quests whose HolidayType is 1 or 2, and shows it for all others.
/// </summary>
static class TaskVisible
{
    public static bool IsTaskUIVisible(QuestReference qr)
    {
        if (qr.HolidayType == 1)
            return false;

        if (qr.HolidayType == 2)
            return false;

        return true;
    }
}
