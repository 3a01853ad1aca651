/*
 * Builds a doubly linked chain of story dungeons in config order, covering each section and then
 * each dungeon inside it, and indexes every node by dungeon id. This lets the previous or next
 * dungeon be found without scanning the config. Each node keeps its section, its index within the
 * section and its position across the whole story. Loading also registers every dungeon as
 * CityPVE. Lookups by packed section and index go through GetDungeon and then follow the chain.
 */
using System.Collections.Generic;
using UnityEngine;
public class MiscStoryProxy : MiscProxyT<StoryDungeonConfig>
{
    /// <summary>
    /// 每个节有多个副本记住顺序
    /// 但不会遍历副本在静态表中的位置
    /// 
    /// 如果要读取上一副本仍然是遍历静态表，太麻烦了，此处弄个链表在读取全部副本后能直接上下读取
    /// </summary>
    class StoryNode : PListNode
    {
        /// <summary>
        /// These are the section number and the position inside that section.
        /// </summary>
        public int section_;
        public int index_;

        /// <summary>
        /// This is the zero-based position across all sections, used by IsLastDungeon.
        /// </summary>
        public int global_index_;
        public int dungeon_id_;

        public StoryNode(int second, int index, int global_index, int dungeon)
        {
            prev = null;
            next = null;
            section_ = second;
            index_ = index;

            global_index_ = global_index;
            dungeon_id_ = dungeon;
        }
    }

    /// <summary>
    /// Maps a dungeon id to its node, and it is filled only by SetConfig.
    /// </summary>
    static Dictionary<int, StoryNode> stroy_dungeon_table = new Dictionary<int, StoryNode>();

    /// <summary>
    /// 任务配置
    /// </summary>
    public static StoryDungeonConfig config { get; private set; }


    /// <summary>
    /// 设置任务
    /// </summary>
    /// <param name="cfg"></param>
    public override void SetConfig(object cfg)
    {
        // The table is not cleared before filling and Dictionary.Add throws on a repeated id, so
        // each dungeon id may appear only once in the story.
        config = (StoryDungeonConfig)cfg;
        PList head = new PList();
        int count = 0;
        if ( config.story != null )
        {
            for( int section = 0; section < config.story.Length; ++section )
            {
                DungeonSection story = config.story[section];
                for( int index = 0; index < story.dungeons.Length; ++index )
                {
                    int dungeon = story.dungeons[index];
                    StoryNode curnode = new StoryNode(section,index,count,dungeon);
                    head.AddTail( curnode );
                    stroy_dungeon_table.Add( dungeon, curnode );
                    SetDungeon( dungeon, (int)MapBigType.CityPVE );
                    count++;
                }
            }
            // The outer links of the end nodes are set to null, because GetPrevDungeon and
            // GetNextDungeon treat a null link as the start or end of the story.
            if ( head.prev != null )
            {
                head.prev.next = null;
            }
            if ( head.next != null )
            {
                head.next.prev = null;
            }
        }
    }

    /// <summary>
    /// Returns -1, with section and index -1, for unknown dungeons and for the first story dungeon.
    /// </summary>
    public static int GetPrevDungeon(int dungeonId ,out int section, out int index )
    {
        section = -1;
        index = -1;

        StoryNode node;
        if ( stroy_dungeon_table.TryGetValue( dungeonId, out node ) )
        {
            if ( node.prev != null )
            {
                StoryNode prev = node.prev as StoryNode;
                section = prev.section_;
                index = prev.index_;
                return prev.dungeon_id_;
            }
        }

        return -1;
    }

    public static int FirstDungeon
    {
        get
        {
            if (config == null)
            {
                return -1;
            }
            if (config.story == null)
            {
                return -1;
            }
            // Reads the first dungeon of the first section straight from the config.
            return config.story[0].dungeons[0];
        }
    }

   public static bool IsFirstDungeon( )
   {
       if(World.currentMap != null)
       {
          return FirstDungeon == World.currentMap.ID;
       }
       return false;
   }

    /// <summary>
    /// At the last story dungeon, the same dungeon and its own section and index are returned
    /// rather than -1.
    /// </summary>
    public static int GetNextDungeon(int dungeonId, out int section, out int index)
    {
        section = -1;
        index = -1;
        StoryNode node;
        if ( stroy_dungeon_table.TryGetValue( dungeonId, out node ) )
        {
            if( node.next != null )
            {
                StoryNode next = node.next as StoryNode;
                section = next.section_;
                index = next.index_;
                return next.dungeon_id_;
            }
            else
            {
                section = node.section_;
                index = node.index_;
                return node.dungeon_id_;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获得扫荡剧情副本的军令
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
    public static int GetWipeCost( int dungeonId )
    {
        // Cost is MilitaryOrderPay plus wipe_cost scaled by the value from getVipSaodangDazhe over
        // 10000, with integer division. For example, pay 5, wipe_cost 10 and 8000 give 5 +
        // 80000/10000 = 13. An unknown map costs 0.
        int demand = 0;
        MapReference map_ref = Global.mapr_mgr.GetReference(dungeonId);
        if (map_ref == null) return demand;

        //剧情副本扫荡折扣
        demand = map_ref.MilitaryOrderPay + config.wipe_cost * MainPlayer.Instance.getVipSaodangDazhe() / 10000;
        return demand;
    }

    /// <summary>
    /// 获得副本的章节信息
    /// ,-1表示不是剧情副本
    /// </summary>
    /// <param name="dungeonId"></param>
    /// <returns></returns>
    public static int GetDungeonSection(int dungeonId, out int index)
    {
        // Unknown dungeons log a message and return section -1 with index -1.
        index = -1;
        StoryNode node;
        if (stroy_dungeon_table.TryGetValue(dungeonId,out node))
        {
            index = node.index_;
            return node.section_;
        }

        Debug.Log("未找到对应剧情副本章节");
        return -1;
    }

    /// <summary>
    /// 剧情副本相关接口
    /// </summary>
    /// <param name="storyIndex"></param>
    /// <param name="section"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int GetNextDungeonByIndex(int storyIndex, out int section, out int index)
    {
        section = -1;
        index = -1;

        // storyIndex holds the section in its high 16 bits and the index in its low 8 bits. For
        // example, 0x00020003 means section 2, index 3.
        int mapIndex = GetDungeon(storyIndex >> 16, storyIndex & 0xFF);
        if (mapIndex != -1)
        {
            return GetNextDungeon(mapIndex, out section, out index);
        }

        // If the packed position matches no dungeon, the first story dungeon is returned, while
        // section and index stay -1.
        return GetDungeon(0, 0);

    }

    /// <summary>
    /// 得到上一副本
    /// </summary>
    /// <param name="storyIndex"></param>
    /// <param name="section"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static int GetPreDungeonByIndex(int storyIndex, out int section, out int index)
    {
        section = -1;
        index = -1;

        int mapIndex = GetDungeon(storyIndex >> 16, storyIndex & 0xFF);
        if (mapIndex != -1)
        {
            return GetPrevDungeon(mapIndex, out section, out index);
        }

        return -1;

    }

    /// <summary>
    /// This reads Global.config.story_dungeon rather than the proxy's own config property.
    /// </summary>
    public static int GetDungeon(int section, int index)
    {
        if (section < 0 || section >= Global.config.story_dungeon.story.Length) return -1;
        DungeonSection dungen = Global.config.story_dungeon.story[section];

        if (index < 0 || index >= dungen.dungeons.Length) return -1;
        return dungen.dungeons[index];
    }
    #region  辅助方法

    public static int getDengeonGlobalIndex( int dungeonId )
    {
        StoryNode node;
        if ( stroy_dungeon_table.TryGetValue( dungeonId, out node ) )
        {
            return node.global_index_;
        }
        return -1;
    }
    #endregion
    public static bool IsStoryDungeon( int dungeonId )
    {
        StoryNode node;
        if ( stroy_dungeon_table.TryGetValue( dungeonId, out node ) )
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否最后一个剧情副本
    /// </summary>
    public static bool IsLastDungeon( int dungeonId )
    {
        // Compares the dungeon's position with the last position in the table.
        return getDengeonGlobalIndex( dungeonId ) == stroy_dungeon_table.Count - 1;
    }
}
