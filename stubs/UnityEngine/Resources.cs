// Stand-in for the Unity engine's assets (Resources, ResourceRequest, AssetBundle). The engine's packed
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

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_IsDone = true;
            r.m_Progress = 1f;
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            AsyncOperation op = new AsyncOperation();
            op.m_IsDone = true;
            op.m_Progress = 1f;
            return op;
        }

        public static void UnloadAsset(Object assetToUnload) { }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get { return null; } }
    }

    public sealed class AssetBundle : Object
    {
        internal readonly byte[] m_Bytes;

        internal AssetBundle(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes;
        }

        public Object mainAsset { get { return null; } }
        public bool Contains(string name) { return false; }
        public Object Load(string name) { return null; }
        public Object Load(string name, Type type) { return null; }
        public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
    }
}
