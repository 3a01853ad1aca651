/*
 * Base for statistics reporters: every hook is an empty virtual, so a subclass overrides only the
 * events it sends. GamePL calls these hooks at first install, start, end, login, server choice,
 * role creation, entering the world, level up and heartbeat.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// Statistics and channels are not quite the same, so they are separated out.
/// </summary>
abstract class GameStatisticsPlatform
{
    public virtual void OnFirstOpen()
    {
    }

    public virtual void OnStart()
    {
    }

    public virtual void OnEnd()
    {
    }

    public virtual void OnClickLogin()
    {
    }

    public virtual void OnLoginSuccess()
    {
    }

    public virtual void OnSelectServer(string serverName)
    {
    }

    public virtual void OnCreateRoleUI()
    {
    }

    public virtual void OnCreateAndStartGame(string roleName, int occupation)
    {
    }

    public virtual void OnGettingGameWorld(string name, int level, int serverId, string serverName)
    {
    }

    public virtual void OnLevelUp(string name, int level)
    {
    }

    public virtual void OnHeartBeat()
    {
    }

}
