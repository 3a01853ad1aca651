using System.Collections.Generic;

/// <summary>
/// Registry from map or dungeon id to MapBigType value, filled by the proxies as their configs
/// load.
/// </summary>
public class MiscDungeon
{
	/// <summary>
	/// 副本映射字典
	//  副本ID——副本类型
	/// </summary>
	static Dictionary<int, int> dungeon2type_ = new Dictionary<int, int>();

	public static int Count
	{
		get
		{
			return dungeon2type_.Count;
		}
	}

	/// <summary>
	/// 设置副本
	/// </summary>
	/// <param name="Ref"></param>
	/// <param name="ActType"></param>
	public static void SetDungeon( int Ref, int ActType )
	{
		// Add throws if the id is already registered, so an id listed in two configs, or a config
		// loaded twice, fails.
		dungeon2type_.Add( Ref, ActType );
	}

	/// <summary>
	/// 得到副本类型
	/// </summary>
	/// <param name="Ref"></param>
	/// <returns></returns>
	public static int getDungeonType( int Ref )
	{
		// TryGetValue sets the out value to 0 on a miss, so an unknown id returns 0, not -1.
		int act_type = -1;
		dungeon2type_.TryGetValue( Ref, out act_type );
		return act_type;
	}

	/// <summary>
	/// Returns true for any registered id of any type. dungeonType is 0 when the id is unknown.
	/// </summary>
	public static bool IsActivityDungeon( int dungeonId, out int dungeonType )
	{
		return dungeon2type_.TryGetValue( dungeonId, out dungeonType );
	}

	/// <summary>
	/// 副本隐藏任务栏
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns>负责副本隐藏任务栏返回true,不负责隐藏返回false</returns>
	public static bool IsDungeonHideTraskTrace( int dungeonId )
	{
		// An unknown id gives type 0. That counts as hidden only if one of the listed MapBigType
		// values is 0.
		int type = 0;
		dungeon2type_.TryGetValue( dungeonId, out type );
		if( type == ( int )MapBigType.SingleRiding )
			return true;
		if( type == ( int )MapBigType.CivilWarOrPlunder )
			return true;
		if( type == ( int )MapBigType.KingDefence )
			return true;
		if( type == ( int )MapBigType.BattleField )
			return true;
		if( type == ( int )MapBigType.OfflineArena )
			return true;
		if( type == ( int )MapBigType.WorldBoss )
			return true;
		if( type == ( int )MapBigType.ElitePVE )
			return true;
		if( type == ( int )MapBigType.Warlords )	//三国无双
			return true;
        if (type == (int)MapBigType.ArchHell) //屠仙阵
			return true;
		if( type == ( int )MapBigType.ArchFairy ) //封魔阵
			return true;
        if (type == (int)MapBigType.Rabbit) //追兔子
			return true;
		if( type == ( int )MapBigType.WQPoints )	//悟空点化
			return true;
		return false;
	}

	/// <summary>
	/// 判断是否是剧情副本
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static bool IsStoryDungeon( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.CityPVE;
	}

	/// <summary>
	/// 判断是否是精英副本
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static bool IsEliteDungeon( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.ElitePVE;
	}

	/// <summary>
	/// 判断是否为单人骑乘副本
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsRidingDungeon( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.SingleRiding;
	}
	/// <summary>
	/// 护卫国王
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsKingDefence( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.KingDefence;
	}
    /// <summary>
    /// 是否阵营战地图
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
	public static bool IsBattleField( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.BattleField;
	}
	public static bool IsReadyBattleField ()
	{

		// Compares the current map against fixed map id 160. This throws if World.currentMap is
		// null.
		return World.currentMap.ID == 160;
	}
    /// <summary>
    /// 是否天阙战地图
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
	public static bool IsOfflineArena( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.OfflineArena;
	}

	public static bool IsProvender ( int dungeonId )
	{
		int dungeonType = getDungeonType ( dungeonId );
		return dungeonType == (int)MapBigType.Provender;
	}
	/// <summary>
	/// 是否是世界BOSS战地图
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsWorldBoss( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.WorldBoss;
	}
	/// <summary>
	/// 是否是荒郊集市
	/// </summary>
	/// <returns></returns>
	public static bool IsOnlineHook ( int dungeonId )
	{
		int dungeonType = getDungeonType ( dungeonId );
		return dungeonType == ( int )MapBigType.MammonWar;
	}
	/// <summary>
	/// 是否是借箭副本
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsBorrowArrow( int dungeonId )
	{
		int dungeonType = getDungeonType( dungeonId );
		return dungeonType == (int)MapBigType.BorrowArrow;
	}

	/// <summary>
	/// 是否是三国无双
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsWarlords(int dungeonId)
	{
		int dungeonType = getDungeonType(dungeonId);
		return dungeonType == (int)MapBigType.Warlords;
	}

    /// <summary>
    /// 是否是屠仙阵
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
    public static bool IsGroupDungeon(int dungeonId)
    {
        int dungeonType = getDungeonType(dungeonId);
        return dungeonType == (int)MapBigType.ArchHell;
    }

	/// <summary>
	/// 是否是封魔阵
	/// </summary>
	/// <param name="dungeonId"></param>
	/// <returns></returns>
	public static bool IsGroupTerritory(int dungeonId) {
		int dungeonType = getDungeonType(dungeonId);
		return dungeonType == (int)MapBigType.ArchFairy;
	}
	
    /// <summary>
    /// 是否是pvp场景
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
	public static bool IsPVPScene (int dungeonId )
	{
		int dungeonType = getDungeonType ( dungeonId );
		return dungeonType == ( int)MapBigType.PVPScene ;
	}

}
