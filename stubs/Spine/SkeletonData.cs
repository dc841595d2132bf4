// Stand-in for the Spine runtime's setup-pose data (Spine.SkeletonData, BoneData, SlotData, IkConstraintData, TransformConstraintData, EventData, Event, Skin): the data a skeleton is built from, with its lookups.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public string name;
        public ExposedList<BoneData> bones = new ExposedList<BoneData>();
        public ExposedList<SlotData> slots = new ExposedList<SlotData>();
        public ExposedList<Skin> skins = new ExposedList<Skin>();
        public Skin defaultSkin;
        public ExposedList<EventData> events = new ExposedList<EventData>();
        public ExposedList<Animation> animations = new ExposedList<Animation>();
        public ExposedList<IkConstraintData> ikConstraints = new ExposedList<IkConstraintData>();
        public ExposedList<TransformConstraintData> transformConstraints = new ExposedList<TransformConstraintData>();
        public float width, height;
        public string version, hash, imagesPath;

        /// <summary>Made for a blank (placeholder) asset: unknown bones, slots and animations are made on first lookup.</summary>
        internal bool isPlaceholder;

        public string Name { get { return name; } set { name = value; } }
        public ExposedList<BoneData> Bones { get { return bones; } }
        public ExposedList<SlotData> Slots { get { return slots; } }
        public ExposedList<Skin> Skins { get { return skins; } set { skins = value; } }
        public Skin DefaultSkin { get { return defaultSkin; } set { defaultSkin = value; } }
        public ExposedList<EventData> Events { get { return events; } set { events = value; } }
        public ExposedList<Animation> Animations { get { return animations; } set { animations = value; } }
        public ExposedList<IkConstraintData> IkConstraints { get { return ikConstraints; } set { ikConstraints = value; } }
        public ExposedList<TransformConstraintData> TransformConstraints { get { return transformConstraints; } set { transformConstraints = value; } }
        public float Width { get { return width; } set { width = value; } }
        public float Height { get { return height; } set { height = value; } }
        public string Version { get { return version; } set { version = value; } }
        public string Hash { get { return hash; } set { hash = value; } }

        /// <summary>
        /// This and the other Find methods here accept a null name: they match an entry whose name
        /// is null, or else return null or -1. Spine's versions throw ArgumentNullException on a
        /// null name.
        /// </summary>
        public BoneData FindBone(string boneName)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones.Items[i].name == boneName) return bones.Items[i];
            return null;
        }

        public int FindBoneIndex(string boneName)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones.Items[i].name == boneName) return i;
            return -1;
        }

        public SlotData FindSlot(string slotName)
        {
            for (int i = 0; i < slots.Count; i++)
                if (slots.Items[i].name == slotName) return slots.Items[i];
            return null;
        }

        public int FindSlotIndex(string slotName)
        {
            for (int i = 0; i < slots.Count; i++)
                if (slots.Items[i].name == slotName) return i;
            return -1;
        }

        public Skin FindSkin(string skinName)
        {
            for (int i = 0; i < skins.Count; i++)
                if (skins.Items[i].name == skinName) return skins.Items[i];
            return null;
        }

        public EventData FindEvent(string eventDataName)
        {
            for (int i = 0; i < events.Count; i++)
                if (events.Items[i].name == eventDataName) return events.Items[i];
            return null;
        }

        public Animation FindAnimation(string animationName)
        {
            for (int i = 0; i < animations.Count; i++)
                if (animations.Items[i].name == animationName) return animations.Items[i];
            // This branch runs only for a placeholder skeleton. An unknown name makes an empty,
            // zero-length animation and stores it, so later lookups of that name return the same
            // object. Spine returns null for an unknown animation.
            if (isPlaceholder && animationName != null)
            {
                var animation = new Animation(animationName, new ExposedList<Timeline>(), 0f);
                animations.Add(animation);
                return animation;
            }
            return null;
        }

        public override string ToString() { return name ?? base.ToString(); }
    }

    public class BoneData
    {
        public int index;
        public string name;
        public BoneData parent;
        public float length, x, y, rotation, scaleX = 1, scaleY = 1;

        public BoneData(int index, string name, BoneData parent)
        {
            this.index = index;
            this.name = name;
            this.parent = parent;
        }

        public string Name { get { return name; } }
        public BoneData Parent { get { return parent; } }

        public override string ToString() { return name; }
    }

    public class SlotData
    {
        public int index;
        public string name;
        public BoneData boneData;
        public float r = 1, g = 1, b = 1, a = 1;
        public string attachmentName;

        public SlotData(int index, string name, BoneData boneData)
        {
            this.index = index;
            this.name = name;
            this.boneData = boneData;
        }

        public string Name { get { return name; } }
        public BoneData BoneData { get { return boneData; } }
        public string AttachmentName { get { return attachmentName; } set { attachmentName = value; } }

        public override string ToString() { return name; }
    }

    public class IkConstraintData
    {
        public string name;
        public ExposedList<BoneData> bones = new ExposedList<BoneData>();
        public BoneData target;
        public int bendDirection = 1;
        public float mix = 1;

        public IkConstraintData(string name) { this.name = name; }

        public string Name { get { return name; } }
    }

    public class TransformConstraintData
    {
        public string name;
        public BoneData bone, target;
        public float rotateMix, translateMix, scaleMix, shearMix;

        public TransformConstraintData(string name) { this.name = name; }

        public string Name { get { return name; } }
    }

    public class EventData
    {
        public string name;
        public int Int;
        public float Float;
        public string String;

        public EventData(string name) { this.name = name; }

        public string Name { get { return name; } }

        public override string ToString() { return name; }
    }

    public class Event
    {
        public EventData data;
        public float time;
        public int Int;
        public float Float;
        public string String;

        public Event(float time, EventData data)
        {
            this.time = time;
            this.data = data;
        }

        public EventData Data { get { return data; } }
        public float Time { get { return time; } }

        public override string ToString() { return data != null ? data.name : base.ToString(); }
    }

    /// <summary>A skin's key: the slot index and the attachment name.</summary>
    public struct AttachmentKeyTuple
    {
        public readonly int slotIndex;
        public readonly string name;

        public AttachmentKeyTuple(int slotIndex, string name)
        {
            this.slotIndex = slotIndex;
            this.name = name;
        }
    }

    public class Skin
    {
        public string name;
        public Dictionary<AttachmentKeyTuple, Attachment> attachments = new Dictionary<AttachmentKeyTuple, Attachment>();

        public Skin(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name { get { return name; } }
        public Dictionary<AttachmentKeyTuple, Attachment> Attachments { get { return attachments; } }

        public void AddAttachment(int slotIndex, string name, Attachment attachment)
        {
            if (attachment == null) throw new ArgumentNullException("attachment");
            attachments[new AttachmentKeyTuple(slotIndex, name)] = attachment;
        }

        public Attachment GetAttachment(int slotIndex, string name)
        {
            Attachment attachment;
            attachments.TryGetValue(new AttachmentKeyTuple(slotIndex, name), out attachment);
            return attachment;
        }

        public override string ToString() { return name; }
    }
}
