// The kinds of the server's answers that carry their kind in subid and their data in the part of
// that kind (Proto.Farm, Proto.Group, Proto.C2SHorse), as MainPlayer dispatches them.

/// <summary>Farm answers: the part read is harvest_result, speed_result or plant_result.</summary>
public enum SubID_Farm
{
	HARVEST = 1,
	SPEED = 2,
	PLANT = 3,
}

/// <summary>Group (guild) answers and notices.</summary>
public enum SubID_Group
{
	/// <summary>The groups one can join (list_join).</summary>
	GROUP_LIST_JOIN = 1,
	/// <summary>The player's own group (group_info).</summary>
	GROUP_INFO = 2,
	/// <summary>The player has joined a group.</summary>
	GROUP_JOIN_RESULT = 3,
	/// <summary>The requests to join the group (request_list).</summary>
	GROUP_REQUEST_INFO = 4,
	/// <summary>A new request to join (requestsync_info).</summary>
	GROUP_SYNC_JOIN = 5,
	/// <summary>Whether today's welfare was received (group_weal).</summary>
	GROUP_WEAL = 6,
	/// <summary>Contributions made today (contribution_value).</summary>
	GROUP_CONTRIBUTION = 7,
	/// <summary>The count of requests waiting.</summary>
	GROUP_REQUIRE_COUNT = 8,
	/// <summary>The group's city tree (group_tree_info).</summary>
	GROUP_CITY_TREE_INFO = 9,
	/// <summary>An invitation to join, or its refusal (invite_join_info).</summary>
	GROUP_REPLY_INVITE_RESULT = 10,
}

/// <summary>Horse (mount) updates: the part read is train_info_update, equip_info_update or advance_info_update.</summary>
public enum SubID_Horse
{
	TrainInfoUpdate = 1,
	EquipInfoUpdate = 2,
	AdvanceInfoUpdate = 3,
}
