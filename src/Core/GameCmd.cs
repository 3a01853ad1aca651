/// <summary>
/// Ids shared with the server, grouped by the command they go with: relation kinds, activity ids
/// (rows of the activity table) and map types (MapReference.Type, see MapType).
/// </summary>
public static class GameCmd
{
    /// <summary>The relation bits of an add-relation request (MainPlayer.SendAddRelationMsg).</summary>
    public static class ClientRelation
    {
        public const int ADD_TYPE_FRIEND = (int)Proto.Relation.RelationBits.Friend;
    }

    public static class Activity
    {
        /// <summary>The online arena's knockout matches, run in rounds while the activity is open.</summary>
        public const int ID_SEQ_KNOCKOUT = 34;
        public const int ID_WARLORDS = ActivityDefine.Activity_Warlords;
        public const int ID_GROUP_TERRITORY = ActivityDefine.Activity_GuildTerritory;
    }

    public static class MapType
    {
        public const int MAP_TYPE_CITY = global::MapType.CITY;
        /// <summary>The country war map (国家战场).</summary>
        public const int MAP_TYPE_COUNTRY = global::MapType.COUNTRY_WAR;
    }
}
