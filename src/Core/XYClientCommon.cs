using System;
using UnityEngine;

/// <summary>Layers the code puts objects on by name.</summary>
public enum LayerIdx
{
    /// <summary>3D objects shown in the UI (effects, role previews), seen by the UI camera.</summary>
    UI_3D = 11,
}

/// <summary>Values shared by the role controllers.</summary>
public static class XYDefines
{
    /// <summary>How high a role steps up at once, by kind of role.</summary>
    public static class CharCtrlStepOffset
    {
        public const float OtherPlayer = 0.5f;
        public const float Monster = 0.5f;
    }
}

/// <summary>
/// Scene helpers: layers of object trees, walking children, the player material, and putting
/// positions on the ground (terrain, and for players the walkable meshes over it too).
/// </summary>
public static class XYClientCommon
{
    /// <summary>The terrain layer (13).</summary>
    public const int GroundLayer = 13;
    /// <summary>Walkable meshes standing over the terrain (bridges, stairs).</summary>
    public const int MeshGroundLayer = 14;

    /// <summary>Rays down start this high, so any ground under the point is found.</summary>
    const float RaycastTop = 1000f;
    const float RaycastLength = 2000f;

    /// <summary>How far a role stands above the ground point hit, so it does not sink into it.</summary>
    public static float RelativeYGroundToMesh = 0.05f;

    /// <summary>Puts the object, and its whole tree when recursive, on the layer; null is ignored.</summary>
    public static void ChangeLayer(this GameObject go, int layer, bool recursive = false)
    {
        if (go == null)
        {
            return;
        }
        go.layer = layer;
        if (recursive)
        {
            ForEachChildren(go, delegate(GameObject child) { child.layer = layer; }, true);
        }
    }

    /// <summary>Calls action on each child of go, and on all their descendants when recursive.</summary>
    public static void ForEachChildren(GameObject go, Action<GameObject> action, bool recursive)
    {
        if (go == null || action == null)
        {
            return;
        }
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            GameObject child = t.GetChild(i).gameObject;
            action(child);
            if (recursive)
            {
                ForEachChildren(child, action, true);
            }
        }
    }

    /// <summary>Gives a material the player shader (seen through what hides it).</summary>
    public static void SetPlayerMat(Material mat)
    {
        if (mat == null)
        {
            return;
        }
        mat.shader = Shader.Find("FX/Player_Translucent");
    }

    /// <summary>
    /// The ground under (x, z) of pos: the terrain for monsters, the terrain and walkable meshes
    /// for everyone else; false when there is none.
    /// </summary>
    public static bool RaycastDown(Vector3 pos, bool isMonster, out RaycastHit hit)
    {
        int mask = 1 << GroundLayer;
        if (!isMonster)
        {
            mask |= 1 << MeshGroundLayer;
        }
        Vector3 origin = new Vector3(pos.x, RaycastTop, pos.z);
        return Physics.Raycast(origin, Vector3.down, out hit, RaycastLength, mask);
    }

    /// <summary>
    /// Puts pos on a walkable mesh found between below under it and above over it; false (pos
    /// unchanged) when there is none there.
    /// </summary>
    public static bool AdjustToMeshGround(ref Vector3 pos, float below, float above)
    {
        RaycastHit hit;
        Vector3 origin = new Vector3(pos.x, pos.y + above, pos.z);
        if (!Physics.Raycast(origin, Vector3.down, out hit, above + below, 1 << MeshGroundLayer))
        {
            return false;
        }
        pos.y = hit.point.y + RelativeYGroundToMesh;
        return true;
    }

    /// <summary>Puts pos on the terrain under it; pos is unchanged where there is no terrain.</summary>
    public static void AdjustToGround(ref Vector3 pos)
    {
        RaycastHit hit;
        if (RaycastDown(pos, true, out hit))
        {
            pos.y = hit.point.y + RelativeYGroundToMesh;
        }
    }

    public static Vector3 AdjustToGround(Vector3 pos)
    {
        AdjustToGround(ref pos);
        return pos;
    }
}
