// Stand-in for spine-unity's Spine.Unity.SkeletonRenderer, SkeletonAnimation and SkeletonAnimator: components that build a Skeleton from their SkeletonDataAsset; SkeletonAnimation advances its AnimationState each frame; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName = "default";
        public bool calculateNormals;
        public bool calculateTangents;

        [System.NonSerialized] public bool valid;
        [System.NonSerialized] public Skeleton skeleton;

        [System.NonSerialized] readonly Dictionary<Material, Material> customMaterialOverride = new Dictionary<Material, Material>();

        public Dictionary<Material, Material> CustomMaterialOverride { get { return customMaterialOverride; } }

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        public virtual void Awake()
        {
            Initialize(false);
        }

        /// <summary>Builds the skeleton from the data asset (again when overwrite); with no asset, from a placeholder.</summary>
        public virtual void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            valid = false;
            skeleton = null;
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : SkeletonDataAsset.NewPlaceholder(name);
            if (data == null) return;
            valid = true;
            skeleton = new Skeleton(data);
            // An initialSkinName that the data has no skin for is skipped here, whereas
            // spine-unity passes it to SetSkin, which throws.
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default" && data.FindSkin(initialSkinName) != null)
                skeleton.SetSkin(initialSkinName);
        }
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1;
        public bool loop;

        [SerializeField] string _animationName;

        Spine.AnimationState animationState;

        /// <summary>The animation state of this skeleton (made with the skeleton).</summary>
        public Spine.AnimationState state
        {
            get
            {
                Initialize(false);
                return animationState;
            }
        }

        public string AnimationName
        {
            get
            {
                if (!valid) return _animationName;
                TrackEntry entry = animationState.GetCurrent(0);
                return entry == null ? null : entry.Animation.Name;
            }
            set
            {
                if (_animationName == value) return;
                _animationName = value;
                if (!valid) return;
                if (string.IsNullOrEmpty(value)) animationState.ClearTrack(0);
                else animationState.SetAnimation(0, value, loop);
            }
        }

        public override void Initialize(bool overwrite)
        {
            if (valid && !overwrite) return;
            base.Initialize(overwrite);
            if (!valid) return;
            AnimationStateData stateData = skeletonDataAsset != null ? skeletonDataAsset.GetAnimationStateData() : null;
            animationState = new Spine.AnimationState(stateData ?? new AnimationStateData(skeleton.data));
            if (!string.IsNullOrEmpty(_animationName)) animationState.SetAnimation(0, _animationName, loop);
        }

        void Update()
        {
            Update(Time.deltaTime);
        }

        public void Update(float deltaTime)
        {
            if (!valid) return;
            deltaTime *= timeScale;
            skeleton.time += deltaTime;
            // spine-unity then applies the state to the skeleton and updates its world transforms,
            // but this stub only advances the state, so the bones are never posed.
            animationState.Update(deltaTime);
        }
    }

    /// <summary>A skeleton posed by the GameObject's Animator (mecanim); here the skeleton is kept and nothing is posed.</summary>
    public class SkeletonAnimator : SkeletonRenderer
    {
    }
}
