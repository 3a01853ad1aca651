// Stand-in for the Unity engine's assets (Resources, AssetBundle). The engine's packed
// assets (prefabs, scenes, art) are not here: Resources.Load finds nothing and returns null, as the
// engine does for a missing path; an AssetBundle holds its downloaded bytes and no assets.
using System;

namespace UnityEngine
{
    public sealed class Resources
    {
        public static Object Load(string path) { return null; }
        public static Object Load(string path, Type systemTypeInstance) { return null; }
        public static T Load<T>(string path) where T : Object { return null; }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            AsyncOperation op = new AsyncOperation();
            op.m_IsDone = true;
            op.m_Progress = 1f;
            return op;
        }

    }

    public sealed class AssetBundle : Object
    {
        internal readonly byte[] m_Bytes;

        internal AssetBundle(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public bool Contains(string name) { return false; }
        public Object Load(string name) { return null; }
        public Object Load(string name, Type type) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
    }
}
