using System;

/// <summary>
/// The relation bits the friend windows send (a friend, a blocked player) and the server's answers
/// to a relation request, with the texts the language file gives them.
/// </summary>
public class Relation
{
    public const int RS_FRIEND = (int)Proto.Relation.RelationBits.Friend;
    public const int RS_BLACKLIST = (int)Proto.Relation.RelationBits.Black;

    public enum ErrorCode
    {
        [Describe("成功")]
        OK = Proto.Relation.ErrorCode.OK,
        [Describe("找不到该玩家")]
        NoPlayer = Proto.Relation.ErrorCode.NoPlayer,
        [Describe("名单已满")]
        ListFull = Proto.Relation.ErrorCode.ListFull,
    }
}

/// <summary>
/// The relation bits as the chat and group menus name them.
/// </summary>
public enum RelationType
{
    RELATION_FRIEND = Relation.RS_FRIEND,
    RELATION_BLACK = Relation.RS_BLACKLIST,
    FRIEND = RELATION_FRIEND,
}
