/*
 * Caches Spine skeleton data by skeleton name and scale and hands out rebuilt copies whose skins
 * and attachments are created afresh through a caller-supplied attachment loader. SetSkeletonData
 * registers data once per name and scale. GetSkeletonData finds that data, takes the
 * skeleton-level lists from it, rebuilds each skin via ReadSkin and ReadAttachment, and then wires
 * up linked meshes. Linked meshes are gathered in a static list while skins are read and are
 * resolved only after every skin exists, because a mesh's parent may sit in another skin.
 * ReadAnimation rebuilds animations timeline by timeline with stepped keys, and GetSkeletonData
 * does not call it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Config.Avatar
{
    public static class AvatarConfig
    {
        #region Config

        /// <summary>
        /// Cache key pairing a skeleton name with a scale. It overrides neither Equals nor
        /// GetHashCode, so two instances with equal fields are different dictionary keys. Lookups
        /// therefore scan the keys with Contains instead of indexing.
        /// </summary>
        public class DataSet
        {
            public string skeletonName;
            public float scale;

            public bool Contains(string skeletonName, float scale)
            {
                // Both fields are compared exactly: scales of 1f and 1.0001f are separate entries,
                // and names are compared case-sensitively.
                return this.skeletonName == skeletonName && this.scale == scale;
            }
        }

        #endregion

        #region Filed

        /// <summary>
        /// Registered skeleton data, added only by SetSkeletonData. Nothing here removes entries,
        /// so the first data stored for a name and scale stays.
        /// </summary>
        static Dictionary<DataSet, Spine.SkeletonData> skeletonDataDic = new Dictionary<DataSet, Spine.SkeletonData>();

        /// <summary>
        /// Scratch list of meshes whose parent mesh must be set after all skins are read.
        /// ReadAttachment appends to it, and GetSkeletonData empties it before and after use, so
        /// calls into GetSkeletonData must not overlap.
        /// </summary>
        static List<Spine.SkeletonJson.LinkedMesh> linkedMeshes = new List<Spine.SkeletonJson.LinkedMesh>();

        #endregion


        #region Public Method

        /// <summary>
        /// Gets the skeleton data.
        /// </summary>
        /// <returns>The skeleton data.</returns>
        /// <param name="skeletonName">Skeleton name.</param>
        public static Spine.SkeletonData GetSkeletonData(string skeletonName, float scale, Spine.AttachmentLoader attachmentLoader)
        {
            // This is a linear scan, because DataSet keys compare by reference. A skeleton that
            // was never registered with exactly this name and scale yields null to the caller.
            DataSet thisDataSet = skeletonDataDic.Keys.FirstOrDefault(x => x.Contains(skeletonName, scale));
            if (thisDataSet == null)
            {
                return null;
            }

            linkedMeshes.Clear();
            Spine.SkeletonData storedSkeletonData = skeletonDataDic[thisDataSet];
            Spine.SkeletonData thisSkeletonData = new Spine.SkeletonData();
            // Fixed at 1, so every multiplication by scaleRatio in ReadAttachment and its helpers
            // leaves positions, sizes, vertices and weights unchanged. The scale passed in only
            // selects the cache entry.
            float scaleRatio = 1;
            // Skeleton-level data is taken as returned by the stored data's properties. Only skins
            // and attachments are built new, through attachmentLoader.
            thisSkeletonData.hash = storedSkeletonData.Hash;
            thisSkeletonData.version = storedSkeletonData.Version;
            thisSkeletonData.width = storedSkeletonData.Width;
            thisSkeletonData.height = storedSkeletonData.Height;
            thisSkeletonData.imagesPath = storedSkeletonData.imagesPath;
            thisSkeletonData.bones = storedSkeletonData.Bones;
            thisSkeletonData.ikConstraints = storedSkeletonData.IkConstraints;
            thisSkeletonData.transformConstraints = storedSkeletonData.transformConstraints;
            thisSkeletonData.slots = storedSkeletonData.Slots;
            // The default skin is read first so that linked meshes without a skin name can resolve
            // against it. An empty default skin makes ReadSkin return null, which leaves
            // defaultSkin unassigned here. A linked mesh with no skin name then finds no parent
            // skin and throws.
            Spine.Skin skin = ReadSkin(storedSkeletonData.DefaultSkin, "default", attachmentLoader, scaleRatio);
            if (skin != null)
            {
                thisSkeletonData.defaultSkin = skin;
                thisSkeletonData.skins.Add(skin);
            }
            // Skins.
            for (int i = 0, n2 = storedSkeletonData.Skins.Count; i < n2; i++)
            {
                // Each stored skin is rebuilt under its own name. ReadSkin returns null for a skin
                // without attachments, and such skins are left out of the new list.
                Spine.Skin readSkin = ReadSkin(storedSkeletonData.Skins.Items[i], storedSkeletonData.Skins.Items[i].Name, attachmentLoader, scaleRatio);
                if (readSkin != null) thisSkeletonData.skins.Add(readSkin);
            }
            // Linked meshes.
            for (int i = 0, n = linkedMeshes.Count; i < n; i++)
            {
                Spine.SkeletonJson.LinkedMesh linkedMesh = linkedMeshes[i];
                // ReadAttachment records the name of the rebuilt skin, so a mesh from the default
                // skin carries the name default and is found by FindSkin among the skins added
                // above. The DefaultSkin branch applies only when that recorded name is null.
                Spine.Skin parentSkin = linkedMesh.skin != null ? thisSkeletonData.FindSkin(linkedMesh.skin) : thisSkeletonData.DefaultSkin;
                // An unknown skin or parent name throws here; any entries left in linkedMeshes
                // are cleared at the start of the next call.
                if (parentSkin == null) throw new Exception("Skin not found: " + linkedMesh.skin);
                // The parent is looked up in the rebuilt skin by slot index and parent attachment
                // name, so it is the newly created attachment, not the stored one.
                Spine.Attachment parent = parentSkin.GetAttachment(linkedMesh.slotIndex, linkedMesh.parent);
                if (parent == null) throw new Exception("Parent mesh not found: " + linkedMesh.parent);
                // Only MeshAttachment and WeightedMeshAttachment entries are ever added to
                // linkedMeshes, so anything that is not a MeshAttachment here is a
                // WeightedMeshAttachment. The parent must be the same kind, or the cast throws
                // InvalidCastException.
                if (linkedMesh.mesh is Spine.MeshAttachment)
                {
                    var mesh = ((Spine.MeshAttachment)linkedMesh.mesh);
                    mesh.ParentMesh = (Spine.MeshAttachment)parent;
                    // UpdateUVs runs after ParentMesh is assigned, because ReadAttachment stored
                    // this linked mesh without its own regionUVs.
                    mesh.UpdateUVs();
                }
                else
                {
                    var mesh = ((Spine.WeightedMeshAttachment)linkedMesh.mesh);
                    mesh.ParentMesh = (Spine.WeightedMeshAttachment)parent;
                    mesh.UpdateUVs();
                }
            }
            // Emptied again so the list holds no references to this call's attachments once it
            // returns.
            linkedMeshes.Clear();
            thisSkeletonData.events = storedSkeletonData.Events;
            thisSkeletonData.animations = storedSkeletonData.Animations;

            // 容量削減
            thisSkeletonData.bones.TrimExcess();
            thisSkeletonData.slots.TrimExcess();
            thisSkeletonData.skins.TrimExcess();
            thisSkeletonData.events.TrimExcess();
            thisSkeletonData.animations.TrimExcess();

            thisSkeletonData.ikConstraints.TrimExcess();

            return thisSkeletonData;
        }

        /// <summary>
        /// スケルトンデータを格納
        /// </summary>
        /// <param name="skeletonName"></param>
        /// <param name="skeletonData"></param>
        public static void SetSkeletonData(string skeletonName, float scale, Spine.SkeletonData skeletonData)
        {
            // Registers only when no entry with exactly this name and scale exists. A second call
            // with the same pair is silently ignored, so stored data cannot be replaced through
            // this method.
            DataSet thisDataSet = skeletonDataDic.Keys.FirstOrDefault(x => x.Contains(skeletonName, scale));
            if (thisDataSet == null)
            {
                skeletonDataDic.Add(new DataSet() { skeletonName = skeletonName, scale = scale }, skeletonData);
            }
        }

        #endregion


        #region Private Method

        static Spine.Skin ReadSkin(Spine.Skin baseSkin, string skinName, Spine.AttachmentLoader attachmentLoader, float scaleRatio)
        {
            // Returns null for a skin with no attachments, and callers treat null as a skin to
            // leave out.
            int baseSkinCount = baseSkin.Attachments.Count;
            if (baseSkinCount == 0)
            {
                return null;
            }

            Spine.Skin skin = new Spine.Skin(skinName);
            // Each source entry is keyed by slot index and attachment name, and the rebuilt
            // attachment is stored in the new skin under the same slot index and name.
            foreach (var attachmentKey in baseSkin.Attachments.Keys)
            {
                int slotIndex = attachmentKey.slotIndex;
                string attachmentName = attachmentKey.name;
                skin.AddAttachment(slotIndex, attachmentName, ReadAttachment(baseSkin.Attachments[attachmentKey], skin, slotIndex, attachmentName, attachmentLoader, scaleRatio));
            }
            return skin;
        }

        static Spine.Attachment ReadAttachment(Spine.Attachment attachment, Spine.Skin skin, int slotIndex, string attachmentName, Spine.AttachmentLoader attachmentLoader, float scaleRatio)
        {
            var name = attachment.Name ?? attachmentName;

            var attachmentType = attachment.GetType();

            // Types are matched exactly with GetType, so subclasses of these four attachment types
            // match no branch and fall through to the final null.
            if (attachmentType.Equals(typeof(Spine.RegionAttachment)))
            {
                var baseAttachment = attachment as Spine.RegionAttachment;
                // The loader decides whether the attachment is created; a null result means no
                // attachment for this key.
                var thisAttachment = attachmentLoader.NewRegionAttachment(skin, name, baseAttachment.Path);

                if (thisAttachment == null) return null;
                thisAttachment.Path = baseAttachment.Path;
                thisAttachment.x = baseAttachment.X * scaleRatio;
                thisAttachment.y = baseAttachment.Y * scaleRatio;
                thisAttachment.scaleX = baseAttachment.ScaleX;
                thisAttachment.scaleY = baseAttachment.ScaleY;
                thisAttachment.rotation = baseAttachment.Rotation;
                thisAttachment.width = baseAttachment.Width * scaleRatio;
                thisAttachment.height = baseAttachment.Height * scaleRatio;
                thisAttachment.r = baseAttachment.R;
                thisAttachment.g = baseAttachment.G;
                thisAttachment.b = baseAttachment.B;
                thisAttachment.a = baseAttachment.A;

                // Recomputes the region's corner offsets from the width, height, scale, rotation
                // and position just copied.
                thisAttachment.UpdateOffset();

                return thisAttachment;
            }
            else if (attachmentType.Equals(typeof(Spine.BoundingBoxAttachment)))
            {
                var baseAttachment = attachment as Spine.BoundingBoxAttachment;
                var thisAttachment = attachmentLoader.NewBoundingBoxAttachment(skin, name);

                if (thisAttachment == null) return null;
                // Vertices go into a new scaled array rather than being shared with the stored
                // attachment.
                thisAttachment.vertices = GetVerticeRatios(baseAttachment.Vertices, scaleRatio);

                return thisAttachment;
            }
            else if (attachmentType.Equals(typeof(Spine.MeshAttachment)))
            {
                var baseAttachment = attachment as Spine.MeshAttachment;
                var thisAttachment = attachmentLoader.NewMeshAttachment(skin, name, baseAttachment.Path);

                if (thisAttachment == null) return null;
                thisAttachment.Path = baseAttachment.Path;
                thisAttachment.r = baseAttachment.R;
                thisAttachment.g = baseAttachment.G;
                thisAttachment.b = baseAttachment.B;
                thisAttachment.a = baseAttachment.A;
                thisAttachment.Width = baseAttachment.Width * scaleRatio;
                thisAttachment.Height = baseAttachment.Height * scaleRatio;

                // A mesh without a parent carries its own geometry, which is copied here.
                // regionUVs must be set before UpdateUVs, which derives the UVs from them.
                if (baseAttachment.ParentMesh == null)
                {
                    thisAttachment.vertices = GetVerticeRatios(baseAttachment.Vertices, scaleRatio);
                    thisAttachment.triangles = baseAttachment.Triangles;
                    thisAttachment.regionUVs = baseAttachment.RegionUVs;
                    thisAttachment.UpdateUVs();
                    thisAttachment.HullLength = baseAttachment.HullLength;
                    thisAttachment.Edges = baseAttachment.Edges;

                    return thisAttachment;
                }
                else
                {
                    // A linked mesh gets no geometry here. It is queued with its skin name, slot
                    // index and parent name, and finished in GetSkeletonData once every skin has
                    // been rebuilt.
                    thisAttachment.inheritFFD = baseAttachment.InheritFFD;

                    linkedMeshes.Add(new Spine.SkeletonJson.LinkedMesh(thisAttachment, skin.Name, slotIndex, baseAttachment.parentMesh.Name));
                    return thisAttachment;
                }

            }
            else if (attachmentType.Equals(typeof(Spine.WeightedMeshAttachment)))
            {
                var baseAttachment = attachment as Spine.WeightedMeshAttachment;
                var thisAttachment = attachmentLoader.NewWeightedMeshAttachment(skin, name, baseAttachment.Path);

                if (thisAttachment == null) return null;
                thisAttachment.Path = baseAttachment.Path;
                thisAttachment.r = baseAttachment.R;
                thisAttachment.g = baseAttachment.G;
                thisAttachment.b = baseAttachment.B;
                thisAttachment.a = baseAttachment.A;
                thisAttachment.Width = baseAttachment.Width * scaleRatio;
                thisAttachment.Height = baseAttachment.Height * scaleRatio;

                // Same split as for plain meshes: unlinked meshes copy bones, scaled weights and
                // topology, while linked ones are queued.
                if (baseAttachment.ParentMesh == null)
                {
                    thisAttachment.bones = baseAttachment.Bones;
                    thisAttachment.weights = GetWeightsRatios(baseAttachment.Weights, scaleRatio);

                    thisAttachment.triangles = baseAttachment.Triangles;
                    thisAttachment.regionUVs = baseAttachment.RegionUVs;
                    thisAttachment.UpdateUVs();
                    thisAttachment.HullLength = baseAttachment.HullLength;
                    thisAttachment.Edges = baseAttachment.Edges;

                    return thisAttachment;
                }
                else
                {
                    thisAttachment.inheritFFD = baseAttachment.InheritFFD;

                    linkedMeshes.Add(new Spine.SkeletonJson.LinkedMesh(thisAttachment, skin.Name, slotIndex, baseAttachment.parentMesh.Name));
                    return thisAttachment;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new array with each value multiplied by scaleRatio, leaving the input as it
        /// is. For example, 10 and 20 at ratio 2 give 20 and 40.
        /// </summary>
        static float[] GetVerticeRatios(float[] vertices, float scaleRatio)
        {
            List<float> scaledVertices = new List<float>(vertices.Length);
            foreach (float vertice in vertices)
            {
                scaledVertices.Add(vertice * scaleRatio);
            }
            return scaledVertices.ToArray();
        }

        /// <summary>
        /// Treats the array as consecutive triples and scales only the first two values of each.
        /// For example, 1, 2, 0.5, 3, 4, 0.5 at ratio 2 give 2, 4, 0.5, 6, 8, 0.5, with every third
        /// value kept as is.
        /// </summary>
        static float[] GetWeightsRatios(float[] weights, float scaleRatio)
        {
            List<float> scaledWeights = new List<float>(weights.Length);
            for (int i = 0; i < weights.Length; i++)
            {
                if (i % 3 == 0 || i % 3 == 1)
                {
                    scaledWeights.Add(weights[i] * scaleRatio);
                }
                else
                {
                    scaledWeights.Add(weights[i]);
                }
            }
            return scaledWeights.ToArray();
        }

        /// <summary>
        /// Rebuilds one animation by copying each timeline of a known type frame by frame and
        /// appends the result to thisSkeletonData.animations; timelines of other types are dropped.
        /// The duration starts at 0 and becomes the largest last-frame time over the copied
        /// timelines.
        /// </summary>
        static void ReadAnimation(Spine.Animation spineAnimation, ref Spine.SkeletonData thisSkeletonData, float scaleRatio)
        {
            var timelines = new Spine.ExposedList<Spine.Timeline>();
            float duration = 0;
            for (int i = 0; i < spineAnimation.Timelines.Count; i++)
            {
                var timelineType = spineAnimation.Timelines.Items[i].GetType();
                if (timelineType.Equals(typeof(Spine.ColorTimeline)))
                {
                    Spine.ColorTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.ColorTimeline;
                    Spine.ColorTimeline storedTimeline = new Spine.ColorTimeline(thisTimeline.FrameCount);
                    storedTimeline.slotIndex = thisTimeline.SlotIndex;
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // Color frames use five floats each (time, r, g, b, a), so frame j starts
                        // at index j * 5.
                        storedTimeline.SetFrame(j, thisTimeline.frames[j * 5 + 0], thisTimeline.frames[j * 5 + 1], thisTimeline.frames[j * 5 + 2], thisTimeline.frames[j * 5 + 3], thisTimeline.frames[j * 5 + 4]);
                        // Every key except the last is marked stepped, so the copy jumps from key
                        // to key instead of interpolating. The last key has no following segment
                        // to mark.
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    // The last frame's time sits at index FrameCount * 5 - 5; for example, 3
                    // frames put it at index 10.
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount * 5 - 5]);
                }
                else if (timelineType.Equals(typeof(Spine.AttachmentTimeline)))
                {
                    Spine.AttachmentTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.AttachmentTimeline;
                    Spine.AttachmentTimeline storedTimeline = new Spine.AttachmentTimeline(thisTimeline.FrameCount);
                    storedTimeline.slotIndex = thisTimeline.SlotIndex;

                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j], thisTimeline.AttachmentNames[j]);
                    }
                    timelines.Add(storedTimeline);
                    // Attachment, FFD, draw order and event timelines keep one time per frame, so
                    // their last time is at index FrameCount - 1.
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount - 1]);
                }
                else if (timelineType.Equals(typeof(Spine.RotateTimeline)))
                {
                    Spine.RotateTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.RotateTimeline;
                    Spine.RotateTimeline storedTimeline = new Spine.RotateTimeline(thisTimeline.FrameCount);
                    storedTimeline.boneIndex = thisTimeline.BoneIndex;

                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // Rotation frames are pairs of time and angle, and the angle is not
                        // multiplied by scaleRatio.
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j * 2 + 0], thisTimeline.Frames[j * 2 + 1]);
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount * 2 - 2]);
                }
                else if (timelineType.Equals(typeof(Spine.TranslateTimeline)))
                {
                    Spine.TranslateTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.TranslateTimeline;
                    Spine.TranslateTimeline storedTimeline = new Spine.TranslateTimeline(thisTimeline.FrameCount);
                    storedTimeline.boneIndex = thisTimeline.BoneIndex;
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // Translation frames are triples of time, x and y. Only x and y are
                        // scaled; the time is kept.
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j * 3 + 0], thisTimeline.Frames[j * 3 + 1] * scaleRatio, thisTimeline.Frames[j * 3 + 2] * scaleRatio);
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount * 3 - 3]);
                }
                else if (timelineType.Equals(typeof(Spine.IkConstraintTimeline)))
                {
                    Spine.IkConstraintTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.IkConstraintTimeline;
                    Spine.IkConstraintTimeline storedTimeline = new Spine.IkConstraintTimeline(thisTimeline.FrameCount);
                    storedTimeline.ikConstraintIndex = thisTimeline.IkConstraintIndex;
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // IK frames are triples of time, mix and bend direction. The bend
                        // direction is held as a float and converted back to int for SetFrame.
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j * 3 + 0], thisTimeline.Frames[j * 3 + 1], (int)thisTimeline.Frames[j * 3 + 2]);
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount * 3 - 3]);
                }
                else if (timelineType.Equals(typeof(Spine.TransformConstraintTimeline)))
                {
                    Spine.TransformConstraintTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.TransformConstraintTimeline;
                    Spine.TransformConstraintTimeline storedTimeline = new Spine.TransformConstraintTimeline(thisTimeline.FrameCount);
                    storedTimeline.transformConstraintIndex = thisTimeline.TransformConstraintIndex;
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // Transform constraint frames take five floats: the time plus four values
                        // passed through unscaled.
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j * 5], thisTimeline.Frames[j * 5 + 1], thisTimeline.Frames[j * 5 + 2], thisTimeline.Frames[j * 5 + 3], thisTimeline.Frames[j * 5 + 4]);
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount * 5 - 5]);
                }
                else if (timelineType.Equals(typeof(Spine.FfdTimeline)))
                {
                    Spine.FfdTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.FfdTimeline;
                    Spine.FfdTimeline storedTimeline = new Spine.FfdTimeline(thisTimeline.FrameCount);
                    storedTimeline.slotIndex = thisTimeline.SlotIndex;
                    // The copy refers to the stored timeline's attachment, not to an attachment
                    // rebuilt from a skin.
                    storedTimeline.attachment = thisTimeline.Attachment;
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        // Each frame's vertex array is replaced by a scaled copy.
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j], GetVerticeRatios(thisTimeline.Vertices[j], scaleRatio));
                        if (j < thisTimeline.FrameCount - 1)
                        {
                            storedTimeline.SetStepped(j);
                        }
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount - 1]);
                }
                else if (timelineType.Equals(typeof(Spine.DrawOrderTimeline)))
                {
                    Spine.DrawOrderTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.DrawOrderTimeline;
                    Spine.DrawOrderTimeline storedTimeline = new Spine.DrawOrderTimeline(thisTimeline.FrameCount);
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        storedTimeline.SetFrame(j, thisTimeline.Frames[j], thisTimeline.DrawOrders[j]);
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount - 1]);
                }
                else if (timelineType.Equals(typeof(Spine.EventTimeline)))
                {
                    Spine.EventTimeline thisTimeline = spineAnimation.Timelines.Items[i] as Spine.EventTimeline;
                    Spine.EventTimeline storedTimeline = new Spine.EventTimeline(thisTimeline.FrameCount);
                    for (int j = 0; j < thisTimeline.FrameCount; j++)
                    {
                        storedTimeline.SetFrame(j, thisTimeline.Events[j]);
                    }
                    timelines.Add(storedTimeline);
                    duration = Math.Max(duration, storedTimeline.frames[thisTimeline.FrameCount - 1]);
                }
            }
            // Drops spare capacity before the list is handed to the new Animation.
            timelines.TrimExcess();
            thisSkeletonData.animations.Add(new Spine.Animation(spineAnimation.Name, timelines, duration));
        }

        #endregion
    }
}
