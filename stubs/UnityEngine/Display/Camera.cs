// Stand-in for Unity's UnityEngine.Camera (see README): keeps its settings and does the projection math
// (view and projection matrices, screen/viewport/world conversions, picking rays); draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds the camera's settings and derives its matrices and conversions from them: world points
    /// go through worldToCameraMatrix and projectionMatrix to the viewport and then pixelRect to
    /// the screen, and picking rays unproject the near and far planes back through
    /// cameraToWorldMatrix.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        private float m_FieldOfView = 60f;
        private float m_NearClipPlane = 0.3f;
        private float m_FarClipPlane = 1000f;
        private float m_OrthographicSize = 5f;
        private bool m_Orthographic;
        private float m_Aspect = -1f;                    // negative: follows the pixel size
        private bool m_CustomProjection;
        private Matrix4x4 m_ProjectionMatrix;
        private bool m_CustomWorldToCamera;
        private Matrix4x4 m_WorldToCameraMatrix;

        // The first enabled camera whose object is tagged "MainCamera", else one named "Main Camera".
        public static Camera main
        {
            get
            {
                Camera named = null;
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                {
                    if (!c.isActiveAndEnabled) continue;
                    if (c.gameObject.CompareTag("MainCamera")) return c;
                    // Unity has no fallback by name and gives null when no enabled camera is
                    // tagged MainCamera, whereas this stub then gives the first enabled camera
                    // named "Main Camera".
                    if (named == null && c.gameObject.name == "Main Camera") named = c;
                }
                return named;
            }
        }

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
        public RenderTexture targetTexture { get; set; }

        // Normalized viewport rectangle on the target.
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        private float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        private float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public Rect pixelRect
        {
            get
            {
                Rect r = rect;
                float w = TargetWidth, h = TargetHeight;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
            set
            {
                float w = TargetWidth, h = TargetHeight;
                rect = new Rect(w > 0f ? value.x / w : 0f, h > 0f ? value.y / h : 0f, w > 0f ? value.width / w : 0f, h > 0f ? value.height / h : 0f);
            }
        }

        public float aspect
        {
            get
            {
                if (m_Aspect >= 0f) return m_Aspect;
                Rect r = pixelRect;
                return r.height > 0f ? r.width / r.height : 1f;
            }
            set { m_Aspect = value; }
        }

        // Custom once set, until ResetProjectionMatrix; otherwise made from fov/size, aspect and clip planes.
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_CustomProjection) return m_ProjectionMatrix;
                if (m_Orthographic)
                {
                    float h = m_OrthographicSize, w = h * aspect;
                    return Matrix4x4.Ortho(-w, w, -h, h, m_NearClipPlane, m_FarClipPlane);
                }
                return Matrix4x4.Perspective(m_FieldOfView, aspect, m_NearClipPlane, m_FarClipPlane);
            }
            set
            {
                m_ProjectionMatrix = value;
                m_CustomProjection = true;
            }
        }

        public void ResetProjectionMatrix() { m_CustomProjection = false; }

        // World to camera space; camera space looks down -z (OpenGL convention), so z is flipped.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                if (m_CustomWorldToCamera) return m_WorldToCameraMatrix;
                Transform t = transform;
                Matrix4x4 cameraToWorld = t == null ? Matrix4x4.identity : Matrix4x4.TRS(t.position, t.rotation, Vector3.one);
                return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * cameraToWorld.inverse;
            }
            set
            {
                m_WorldToCameraMatrix = value;
                m_CustomWorldToCamera = true;
            }
        }

        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }

        // ---- conversions ----

        // Viewport coordinates (0..1 over the camera's rect) and distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 view = worldToCameraMatrix.MultiplyPoint3x4(position);
            Vector4 clip = projectionMatrix * new Vector4(view.x, view.y, view.z, 1f);
            if (clip.w == 0f) return new Vector3(0.5f, 0.5f, -view.z);
            return new Vector3((clip.x / clip.w + 1f) * 0.5f, (clip.y / clip.w + 1f) * 0.5f, -view.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(
                r.width != 0f ? (position.x - r.x) / r.width : 0f,
                r.height != 0f ? (position.y - r.y) / r.height : 0f,
                position.z);
        }

        // The camera-space points on the near and far planes that show at a viewport position.
        private void Unproject(Vector3 viewport, out Vector3 near, out Vector3 far)
        {
            Matrix4x4 inverse = projectionMatrix.inverse;
            float nx = viewport.x * 2f - 1f, ny = viewport.y * 2f - 1f;
            near = inverse.MultiplyPoint(new Vector3(nx, ny, -1f));
            far = inverse.MultiplyPoint(new Vector3(nx, ny, 1f));
        }

        // Ray from the near plane through the viewport position.
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near, far;
            Unproject(position, out near, out far);
            Matrix4x4 toWorld = cameraToWorldMatrix;
            Vector3 origin = toWorld.MultiplyPoint3x4(near);
            return new Ray(origin, toWorld.MultiplyPoint3x4(far) - origin);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }

        // Nothing is drawn.
        public void Render()
        {
        }
    }
}
