// Stand-in for UnityEngine's Camera: perspective projection math from transform and Screen size (no rendering).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;

        public float aspect => Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;

        // The first active, enabled Camera on a GameObject tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    foreach (Camera cam in go.GetComponents<Camera>())
                    {
                        if (cam != null && cam.isActiveAndEnabled)
                        {
                            return cam;
                        }
                    }
                }
                return null;
            }
        }

        private float TanHalfFov => (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // Screen (pixels, origin bottom-left) plus z = depth along the view direction, to world space.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float ndcX = 2f * position.x / Screen.width - 1f;
            float ndcY = 2f * position.y / Screen.height - 1f;
            float depth = position.z;
            float tanHalf = TanHalfFov;
            Vector3 local = new Vector3(ndcX * depth * tanHalf * aspect, ndcY * depth * tanHalf, depth);
            return transform.position + transform.rotation * local;
        }

        // World to screen pixels; z is the depth in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = local.z;
            float tanHalf = TanHalfFov;
            float ndcX = local.x / (depth * tanHalf * aspect);
            float ndcY = local.y / (depth * tanHalf);
            return new Vector3((ndcX + 1f) * 0.5f * Screen.width, (ndcY + 1f) * 0.5f * Screen.height, depth);
        }

        // Ray from the near clip plane through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 onNear = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(onNear, onNear - transform.position);
        }
    }
}
