// Lookups of the activity-degree options of the game config (Global.config.active).

/// <summary>
/// The activity-degree option of each activity type. Options are listed by type id, as
/// MainPlayer.calculateHasActiveValue reads them.
/// </summary>
public static class ActiveObject
{
	static readonly ActiveOption unconfigured_ = new ActiveOption();

	/// <summary>
	/// The option of type type_id; a type beyond the configured list gets an option worth nothing
	/// (such types are ignored when the total is computed).
	/// </summary>
	public static ActiveOption GetActiveOption(int type_id)
	{
		ActiveOption[] options = Global.config.active.activeOption;
		if (options == null || type_id < 0 || type_id >= options.Length)
			return unconfigured_;
		return options[type_id];
	}
}
