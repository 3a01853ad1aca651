using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Role models. Model art is not shipped: a role's look is a blank RoleConfig of its model id
/// (no skeleton, no base look) and its model a blank, inactive object, both made once per id and
/// kept for the run.
/// </summary>
public static partial class ResourceManager
{
    private static readonly Dictionary<int, G9ZModel.RoleConfig> role_configs_ = new Dictionary<int, G9ZModel.RoleConfig>();
    private static readonly Dictionary<int, GameObject> role_objects_ = new Dictionary<int, GameObject>();

    public static G9ZModel.RoleConfig GetRoleConfig(int apprid)
    {
        G9ZModel.RoleConfig config;
        if (!role_configs_.TryGetValue(apprid, out config))
        {
            config = new G9ZModel.RoleConfig();
            config.ApprId = apprid;
            role_configs_[apprid] = config;
        }
        return config;
    }

    public static GameObject GetRoleObject(int apprid)
    {
        GameObject go;
        if (!role_objects_.TryGetValue(apprid, out go) || !go)
        {
            go = new GameObject("role_" + apprid);
            go.SetActive(false);
            Object.DontDestroyOnLoad(go);
            role_objects_[apprid] = go;
        }
        return go;
    }

    /// <summary>
    /// An asset loaded earlier and kept (XYSingleAssetLoader with keep, or a preload); null when
    /// there is none.
    /// </summary>
    public static Object Get(string path)
    {
        return XYSingleAssetLoader.GetKept(path);
    }
}
