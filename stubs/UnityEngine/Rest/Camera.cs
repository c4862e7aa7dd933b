// Stand-in for the Unity engine: Camera, as plain state plus the real world-to-viewport projection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary> Vertical field of view in degrees. </summary>
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;

        /// <summary> The enabled camera tagged MainCamera in the loaded scene, or null. </summary>
        public static Camera main
        {
            get
            {
                List<Camera> cameras = SceneHost.FindAll<Camera>(false);
                foreach (Camera camera in cameras)
                {
                    if (camera && camera.enabled && camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary> Width over height of what it renders to: its target texture, else the screen. </summary>
        public float aspect
        {
            get
            {
                if (targetTexture && targetTexture.height > 0)
                {
                    return (float)targetTexture.width / targetTexture.height;
                }
                return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            }
        }

        /// <summary>
        /// x and y from 0 to 1 across the view (0.5, 0.5 on the view axis); z is the depth along the
        /// camera's forward in world units.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 offset = new Vector3(position.x - t.position.x, position.y - t.position.y, position.z - t.position.z);
            Vector3 local = Quaternion.Inverse(t.rotation) * offset;
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
            float halfWidth = halfHeight * aspect;
            float x = local.x / (local.z * halfWidth);
            float y = local.y / (local.z * halfHeight);
            return new Vector3(x * 0.5f + 0.5f, y * 0.5f + 0.5f, local.z);
        }
    }
}
