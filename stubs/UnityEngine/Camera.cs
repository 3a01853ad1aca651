// Stand-in for the Unity engine (UnityEngine.Camera): keeps its settings and does the projection
// arithmetic (world <-> screen <-> viewport, rays); it draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
        }
        public float aspect { get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; } }

        // the first enabled camera tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (Object o in PlayerLoop.FindLive(typeof(Camera), false))
                    if (((Camera)o).gameObject.CompareTag("MainCamera")) return (Camera)o;
                return null;
            }
        }
        public static Camera mainCamera { get { return main; } }

        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Object o in PlayerLoop.FindLive(typeof(Camera), false)) list.Add((Camera)o);
                list.Sort((a, b) => a.depth.CompareTo(b.depth));
                return list.ToArray();
            }
        }

        // half extents of the view at distance 1 (perspective) or at any distance (orthographic)
        void HalfSize(float distance, out float halfW, out float halfH)
        {
            if (orthographic) halfH = orthographicSize;
            else halfH = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            halfW = halfH * aspect;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 v = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hw, hh;
            HalfSize(v.z, out hw, out hh);
            Rect p = pixelRect;
            float nx = hw != 0f ? v.x / hw : 0f, ny = hh != 0f ? v.y / hh : 0f;
            return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect p = pixelRect;
            float nx = p.width > 0f ? (position.x - p.x) / p.width * 2f - 1f : 0f;
            float ny = p.height > 0f ? (position.y - p.y) / p.height * 2f - 1f : 0f;
            float hw, hh;
            HalfSize(position.z, out hw, out hh);
            Transform t = transform;
            return t.position + t.rotation * new Vector3(nx * hw, ny * hh, position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            Rect p = pixelRect;
            return new Vector3(p.width > 0f ? (s.x - p.x) / p.width : 0f, p.height > 0f ? (s.y - p.y) / p.height : 0f, s.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return ScreenToWorldPoint(new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic) return new Ray(near, transform.forward);
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        /// <summary>
        /// An empty body in this stub, so calling it draws nothing; in Unity this renders the
        /// camera's view once, on demand.
        /// </summary>
        public void Render() { }
    }
}
