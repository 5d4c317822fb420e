// Stand-in for UnityEngine's Camera: stores its settings and projects points with a plain perspective or orthographic model of the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private float m_Depth;
        [SerializeField] private int m_CullingMask = -1;
        [SerializeField] private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] private Color m_BackgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
        [SerializeField] private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        [SerializeField] private RenderTexture m_TargetTexture;
        [SerializeField] private bool m_AllowHDR = true;

        public delegate void CameraCallback(Camera cam);

        /// <summary>Would run before and after each camera renders; nothing renders here.</summary>
        public static CameraCallback onPreRender;

        public static CameraCallback onPostRender;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras)
                {
                    if (c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>The enabled cameras on active objects, in creation order.</summary>
        public static Camera[] allCameras
        {
            get
            {
                var result = new List<Camera>();
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled)
                    {
                        result.Add(c);
                    }
                }
                return result.ToArray();
            }
        }

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float nearClipPlane { get { return m_NearClipPlane; } set { m_NearClipPlane = value; } }
        public float farClipPlane { get { return m_FarClipPlane; } set { m_FarClipPlane = value; } }
        public float depth { get { return m_Depth; } set { m_Depth = value; } }
        public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
        public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
        public Color backgroundColor { get { return m_BackgroundColor; } set { m_BackgroundColor = value; } }
        public RenderTexture targetTexture { get { return m_TargetTexture; } set { m_TargetTexture = value; } }
        public bool allowHDR { get { return m_AllowHDR; } set { m_AllowHDR = value; } }

        /// <summary>The viewport in normalized coordinates (0..1 of the screen or target texture).</summary>
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        /// <summary>The viewport in pixels.</summary>
        public Rect pixelRect
        {
            get
            {
                float w = m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
                float h = m_TargetTexture != null ? m_TargetTexture.height : Screen.height;
                return new Rect(m_Rect.x * w, m_Rect.y * h, m_Rect.width * w, m_Rect.height * h);
            }
        }

        public int pixelWidth => (int)pixelRect.width;

        public int pixelHeight => (int)pixelRect.height;

        /// <summary>
        /// Always computed from the pixel viewport, and 1 when that has no height; it cannot be
        /// set, while Unity's aspect has a setter and ResetAspect.
        /// </summary>
        public float aspect => pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f;

        /// <summary>
        /// Projection times world-to-camera, OpenGL style: camera space looks down -Z, clip space spans -1..1.
        /// </summary>
        public Matrix4x4 cullingMatrix
        {
            get
            {
                var projection = new Matrix4x4();
                float range = m_FarClipPlane - m_NearClipPlane;
                if (m_Orthographic)
                {
                    projection.m00 = 1f / (m_OrthographicSize * aspect);
                    projection.m11 = 1f / m_OrthographicSize;
                    projection.m22 = -2f / range;
                    projection.m23 = -(m_FarClipPlane + m_NearClipPlane) / range;
                    projection.m33 = 1f;
                }
                else
                {
                    float f = 1f / System.MathF.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
                    projection.m00 = f / aspect;
                    projection.m11 = f;
                    projection.m22 = -(m_FarClipPlane + m_NearClipPlane) / range;
                    projection.m23 = -2f * m_FarClipPlane * m_NearClipPlane / range;
                    projection.m32 = -1f;
                }
                Quaternion inverse = Quaternion.Inverse(transform.rotation);
                Vector3 x = inverse * Vector3.right, y = inverse * Vector3.up, z = inverse * Vector3.forward;
                Vector3 t = -(inverse * transform.position);
                var view = new Matrix4x4
                {
                    m00 = x.x, m01 = y.x, m02 = z.x, m03 = t.x,
                    m10 = x.y, m11 = y.y, m12 = z.y, m13 = t.y,
                    m20 = -x.z, m21 = -y.z, m22 = -z.z, m23 = -t.z,
                    m33 = 1f
                };
                return projection * view;
            }
        }

        /// <summary>Nothing is drawn.</summary>
        public void Render()
        {
        }

        /// <summary>Pixels from the viewport's bottom left; z is the distance along the camera's forward axis.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtent(local.z);
            float x = half.x != 0f ? local.x / half.x : 0f;
            float y = half.y != 0f ? local.y / half.y : 0f;
            return new Vector3((x + 1f) * 0.5f, (y + 1f) * 0.5f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtent(position.z);
            var local = new Vector3((position.x * 2f - 1f) * half.x, (position.y * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
        }

        /// <summary>From the near plane through the screen point (along forward for an orthographic camera).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 viewport = ScreenToViewportPoint(position);
            Vector3 origin = ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, m_NearClipPlane));
            Vector3 direction = m_Orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction);
        }

        public Ray ViewportPointToRay(Vector3 position) => ScreenPointToRay(ViewportToScreenPoint(position));

        /// <summary>Half the width and height of the view at distance z.</summary>
        private Vector2 HalfExtent(float z)
        {
            float halfHeight = m_Orthographic ? m_OrthographicSize : z * System.MathF.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfHeight * aspect, halfHeight);
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }
}
