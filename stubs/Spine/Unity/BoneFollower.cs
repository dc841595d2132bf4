// Stand-in for spine-unity's Spine.Unity.BoneFollower: keeps its transform at a named bone of a SkeletonRenderer, following the bone's position (and rotation when asked) every frame.
using UnityEngine;

namespace Spine.Unity
{
    public class BoneFollower : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        public string boneName;
        public bool followZPosition = true;
        public bool followBoneRotation = true;
        public bool resetOnAwake = true;

        [System.NonSerialized] public bool valid;
        [System.NonSerialized] public Bone bone;

        public SkeletonRenderer SkeletonRenderer
        {
            get { return skeletonRenderer; }
            set
            {
                skeletonRenderer = value;
                Reset();
            }
        }

        /// <summary>Looks the bone up again on the current skeleton.</summary>
        public void Reset()
        {
            bone = null;
            valid = skeletonRenderer != null && skeletonRenderer.valid;
            if (!valid) return;
            if (!string.IsNullOrEmpty(boneName)) bone = skeletonRenderer.skeleton.FindBone(boneName);
        }

        void Awake()
        {
            if (resetOnAwake) Reset();
        }

        void LateUpdate()
        {
            DoUpdate();
        }

        public void DoUpdate()
        {
            if (!valid)
            {
                Reset();
                return;
            }
            if (bone == null)
            {
                if (string.IsNullOrEmpty(boneName)) return;
                bone = skeletonRenderer.skeleton.FindBone(boneName);
                if (bone == null) return;
            }
            Transform skeletonTransform = skeletonRenderer.transform;
            float z = followZPosition ? 0f : skeletonTransform.InverseTransformPoint(transform.position).z;
            // Spine-unity writes localPosition directly when this object is a child of the
            // skeleton's transform. This stub always converts the bone position with
            // TransformPoint and sets the world position.
            transform.position = skeletonTransform.TransformPoint(new Vector3(bone.worldX, bone.worldY, z));
            if (followBoneRotation)
                transform.rotation = skeletonTransform.rotation * Quaternion.Euler(0f, 0f, bone.WorldRotationX);
        }
    }
}
