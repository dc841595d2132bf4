// Stand-in for spine-unity's Spine.Unity.SkeletonDataAsset and AtlasAsset: the skeleton JSON, atlas materials and mix settings, and the SkeletonData read from them (a blank asset gives a placeholder skeleton).
using System;
using System.IO;
using UnityEngine;

namespace Spine.Unity
{
    public class AtlasAsset : ScriptableObject
    {
        public TextAsset atlasFile;
        public Material[] materials;

        /// <summary>Drops what was read from the atlas file; no atlas regions are read here, as nothing is drawn.</summary>
        public void Reset()
        {
        }
    }

    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAsset[] atlasAssets = new AtlasAsset[0];
        public float scale = 0.01f;
        public TextAsset skeletonJSON;
        public string[] fromAnimation = new string[0];
        public string[] toAnimation = new string[0];
        public float[] duration = new float[0];
        public float defaultMix;
        public RuntimeAnimatorController controller;

        SkeletonData skeletonData;
        AnimationStateData stateData;

        /// <summary>Drops the skeleton data read so far, so the next GetSkeletonData reads it again.</summary>
        public void Reset()
        {
            skeletonData = null;
            stateData = null;
        }

        /// <summary>The skeleton data read from skeletonJSON; a blank asset (no JSON text) gives a placeholder skeleton that makes what is asked of it.</summary>
        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData != null) return skeletonData;
            string json = skeletonJSON != null ? skeletonJSON.text : null;
            if (string.IsNullOrEmpty(json) || json.Trim().Length == 0)
            {
                skeletonData = NewPlaceholder(name);
            }
            else
            {
                try
                {
                    var reader = new SkeletonJson(new PlainAttachmentLoader()) { Scale = scale };
                    skeletonData = reader.ReadSkeletonData(new StringReader(json));
                    skeletonData.name = name;
                }
                catch (Exception e)
                {
                    if (!quiet) Debug.LogError("Error reading skeleton JSON file for SkeletonData asset: " + name + "\n" + e.Message);
                    return null;
                }
            }
            stateData = null;
            return skeletonData;
        }

        public AnimationStateData GetAnimationStateData()
        {
            if (stateData != null) return stateData;
            var data = GetSkeletonData(false);
            if (data == null) return null;
            stateData = new AnimationStateData(data) { DefaultMix = defaultMix };
            for (int i = 0, n = Math.Min(fromAnimation.Length, Math.Min(toAnimation.Length, duration.Length)); i < n; i++)
            {
                if (fromAnimation[i].Length == 0 || toAnimation[i].Length == 0) continue;
                stateData.SetMix(fromAnimation[i], toAnimation[i], duration[i]);
            }
            return stateData;
        }

        internal static SkeletonData NewPlaceholder(string name)
        {
            var data = new SkeletonData { name = name, isPlaceholder = true };
            data.bones.Add(new BoneData(0, "root", null));
            return data;
        }
    }
}
