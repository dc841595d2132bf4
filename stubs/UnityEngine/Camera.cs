// Stand-in for Unity's UnityEngine.Camera and CameraClearFlags: keeps its settings and does the screen/viewport/world projections with plain math; renders nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public class Camera : Behaviour
    {
        float m_FieldOfView = 60f;
        float m_OrthographicSize = 5f;
        float m_NearClipPlane = 0.3f;
        float m_FarClipPlane = 1000f;
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        int m_CullingMask = -1;
        CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get; set; }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get; set; }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        public float aspect
        {
            get
            {
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
        }

        // Cameras that are enabled and in an active object, in depth order.
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> list = new List<Camera>();
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.isActiveAndEnabled) list.Add(c);
                }
                list.Sort((a, b) => a.depth.CompareTo(b.depth));
                return list.ToArray();
            }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                {
                    if (c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        /// <summary>
        /// Always null in this stub, unlike Unity, which gives the camera being rendered while a
        /// render is under way.
        /// </summary>
        public static Camera current { get { return null; } }

        /// <summary>
        /// Ignores both buffers in this stub, unlike Unity, where the camera then renders into the
        /// given color and depth buffers.
        /// </summary>
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer) { }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which renders the camera's view into its
        /// target at once.
        /// </summary>
        public void Render() { }

        // --- projections: camera space looks down +z, as Unity's view space with z flipped ---

        Vector3 ToCameraSpace(Vector3 world)
        {
            return Quaternion.Inverse(transform.rotation) * (world - transform.position);
        }

        Vector3 FromCameraSpace(Vector3 local)
        {
            return transform.position + transform.rotation * local;
        }

        void HalfExtents(float z, out float halfW, out float halfH)
        {
            if (orthographic)
            {
                halfH = m_OrthographicSize;
            }
            else
            {
                halfH = z * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            }
            halfW = halfH * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = ToCameraSpace(position);
            float halfW, halfH;
            HalfExtents(local.z, out halfW, out halfH);
            if (halfW == 0f || halfH == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / halfW * 0.5f + 0.5f, local.y / halfH * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            HalfExtents(position.z, out halfW, out halfH);
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return FromCameraSpace(local);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Ray ViewportPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
                return new Ray(origin, transform.forward);
            }
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, far - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}
