/*
 * Loads the target scene as the last step of a level switch. Execute unloads the previous scene
 * bundle and sets a tip. For edition types 2–4, when the scene is in the asset table or the
 * preload list, it downloads the scene's bundle via WWW and loads the level synchronously.
 * Otherwise it starts LoadLevelAsync with activation held back until Progress releases it.
 */
using System;
using System.Collections;
using UnityEngine;

public class TargetLevelLoader : AsyncDataLoader
{
    AsyncOperation loadAsync;
    bool IsDone_;
    /// <summary>
    /// Static, so the bundle outlives this loader; the next TargetLevelLoader unloads it together
    /// with all its loaded objects.
    /// </summary>
    static AssetBundle LastSceneBundle_; //已经载入的地图
    public TargetLevelLoader(float offset, float proportion)
        : base(offset, proportion)
    {
        loadAsync = null;

        total_step = 30;
        IsDone_ = false;
    }

    public override IEnumerator Execute()
    {
        if (LastSceneBundle_)
        {
            LastSceneBundle_.Unload(true);
            LastSceneBundle_ = null;
        }
        Resources.UnloadUnusedAssets();

        if (AsyncLevelLoader.IsEnteringGame)
        {
            tips = ErrorCodes.GetText(ErrorCodes.SIGN_ENTERING_GAME);
        }
        else if (AsyncLevelLoader.IsEnteringRoleList)
        {
            tips = string.Empty;
        }
        else if (AsyncLevelLoader.IsExitingGame)
        {
            tips = string.Empty;
        }
        else
        {
            tips = ErrorCodes.GetText(ErrorCodes.SIGN_ENTERING_SCENE);
        }
        yield return null;

        bool isLoadLevelAsync = true;
        if (Global.edition_type == 2 || Global.edition_type == 3 || Global.edition_type == 4)
        {
            AssetInfo Info = Global.asset_table.GetFromName(AsyncLevelLoader.TargetLevel);
            if (Info != null || (Global.preload_path != null && Global.preload_path.BuildSences.Contains(AsyncLevelLoader.TargetLevel)))
            {

                isLoadLevelAsync = false;
                // Starts the bar halfway while the bundle downloads.
                step = total_step / 2;
                IsDone_ = false;

                string path = Global.asset_table.GetAssetFullName(string.Format("res/Scene/{0}.Scene", AsyncLevelLoader.TargetLevel));
                WWW www = new WWW(path);
                while (!www.isDone)
                {
                    yield return null;
                }
                step = total_step;
                IsDone_ = true;
                LastSceneBundle_ = www.assetBundle;
                Application.LoadLevel(AsyncLevelLoader.TargetLevel);
            }
        }
        if (isLoadLevelAsync)
        {
            loadAsync = Application.LoadLevelAsync(AsyncLevelLoader.TargetLevel);
            loadAsync.allowSceneActivation = false;
        }
    }

    public override float Progress
    {
        get
        {
            // Each read adds one step, so the bar moves with Update's polling; past 30 steps, a
            // held async load may activate. E.g. offset 0.8, proportion 0.2 and step 15 give 0.9.
            ++step;
            if (step > total_step)
            {
                step = total_step;
                if (loadAsync != null && !loadAsync.allowSceneActivation)
                {
                    loadAsync.allowSceneActivation = true; // 放在cs中执行Activation
                }
            }
            return offset + (float)step / total_step * proportion;
        }
    }

    public override bool IsDone
    {
        get
        {
            // An async load stays unfinished until activation is allowed; the bundle path uses
            // IsDone_, which is set after LoadLevel.
            if (loadAsync != null)
            {
                return loadAsync.isDone;
            }
            else {
                return IsDone_;
            }
        }
    }
}
