/*
 * Runs first in a level switch, with offset 0 and 0.8 of the bar. Execute preloads resources
 * chosen by the target scene, Progress and IsDone follow ResourceManager's preload counters, and
 * Next hands the rest of the bar to a TargetLevelLoader.
 */
using System.Collections;
using System;
using UnityEngine;


public class LevelDataLoader : AsyncDataLoader
{
    private bool isStart;

    public LevelDataLoader()
        : base(0, 0.8f)
    {
        isStart = false;
        Debug.Log("***********LevelDataLoader");
        total_step = 10;
    }

    public override IEnumerator Execute()
    {
        // 释放界面资源
        UIManager.DestroyAllWnd();
        // No tip is set for the role list or for exits to Login.
        if (!AsyncLevelLoader.IsEnteringRoleList && !AsyncLevelLoader.IsExitingGame)
        {
            tips = ErrorCodes.GetText(ErrorCodes.SIGN_LOADING_SCENE_RES);
        }
        yield return null;
        if (AsyncLevelLoader.TargetLevel == "RoleSelection")
        {
            ResourceManager.PreloadSelectRole(true);
        }
        else if (AsyncLevelLoader.TargetLevel == "Login")
        {
            ResourceManager.ReloadSomeReference(true);//预载资源放在SceneBase 场景脚本中
        }
        else if (MiscDungeon.IsBorrowArrow(World.currentMapRefid))// 借箭场景
        {
            ResourceManager.PreloadBorrowArrow(true);
        }
        else
        {
            // Exceptions from these preloads are logged and swallowed, so isStart still becomes
            // true and completion rests on the preload counters.
            try
            {
                LOG.TraceRed("****** PreloadHeadUI");
                HeadUIManager.PreloadHeadUI();

                LOG.TraceRed("****** PreloadDamageUI");
                DamageController.PreloadDamageUI();

                LOG.TraceRed("****** PreloadCommonUI");
                UIManager.PreloadCommonUI();

                LOG.TraceRed("****** CreateAudio");
                GameManager.CreateAudio();
                LOG.TraceRed("****** PreloadLevelRole");
                ResourceManager.PreloadLevelRole(World.currentMap, true);
            }
            catch (Exception ex)
            {
                LOG.TraceRed(ex.StackTrace);
            }
        }

        isStart = true;
    }

    public override float Progress
    {
        get
        {
            if (isStart)
            {
                // After Execute, the value is offset plus the preloaded share, e.g. 30 of 60 gives
                // 0 + 0.5 × 0.8 = 0.4; a zero total counts as full.
                if (ResourceManager.PreloadTotalCount != 0)
                {
                    return offset + (float)ResourceManager.PreloadCount / ResourceManager.PreloadTotalCount * proportion;
                }
                return offset + proportion;
            }
            return offset;
        }
    }

    public override bool IsDone
    {
        get 
        {
            if (isStart)
            {
                return ResourceManager.PreloadCount >= ResourceManager.PreloadTotalCount;
            }
            return false;
        }
    }

    public override AsyncDataLoader Next
    {
        // With offset 0 and proportion 0.8, the next loader gets offset 0.8 and proportion 0.2.
        get { return new TargetLevelLoader(offset + proportion, 1 - offset - proportion); }
    }
}
