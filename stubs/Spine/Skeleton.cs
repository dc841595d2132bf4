// Stand-in for the Spine runtime's posed skeleton (Spine.Skeleton, Bone, Slot): bones and slots built from SkeletonData, slot attachments switched by name, world positions from the setup pose; nothing drawn.
using System;

namespace Spine
{
    public class Skeleton
    {
        public SkeletonData data;
        public ExposedList<Bone> bones;
        public ExposedList<Slot> slots;
        public ExposedList<Slot> drawOrder;
        public Skin skin;
        public float r = 1, g = 1, b = 1, a = 1;
        public float time;
        public bool flipX, flipY;
        public float x, y;

        public Skeleton(SkeletonData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
            bones = new ExposedList<Bone>(data.bones.Count);
            foreach (BoneData boneData in data.bones)
            {
                Bone parent = boneData.parent == null ? null : bones.Items[boneData.parent.index];
                bones.Add(new Bone(boneData, this, parent));
            }
            slots = new ExposedList<Slot>(data.slots.Count);
            drawOrder = new ExposedList<Slot>(data.slots.Count);
            foreach (SlotData slotData in data.slots)
            {
                var slot = new Slot(slotData, bones.Items[slotData.boneData.index]);
                slots.Add(slot);
                drawOrder.Add(slot);
            }
            SetToSetupPose();
            UpdateWorldTransform();
        }

        public SkeletonData Data { get { return data; } }
        public ExposedList<Bone> Bones { get { return bones; } }
        public ExposedList<Slot> Slots { get { return slots; } }
        public ExposedList<Slot> DrawOrder { get { return drawOrder; } }
        public Skin Skin { get { return skin; } set { skin = value; } }
        public Bone RootBone { get { return bones.Count == 0 ? null : bones.Items[0]; } }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public bool FlipX { get { return flipX; } set { flipX = value; } }
        public bool FlipY { get { return flipY; } set { flipY = value; } }

        public void UpdateWorldTransform()
        {
            for (int i = 0; i < bones.Count; i++) bones.Items[i].UpdateWorldTransform();
        }

        public void SetToSetupPose()
        {
            SetBonesToSetupPose();
            SetSlotsToSetupPose();
        }

        public void SetBonesToSetupPose()
        {
            for (int i = 0; i < bones.Count; i++) bones.Items[i].SetToSetupPose();
        }

        public void SetSlotsToSetupPose()
        {
            drawOrder.Clear(false);
            for (int i = 0; i < slots.Count; i++)
            {
                drawOrder.Add(slots.Items[i]);
                slots.Items[i].SetToSetupPose(i);
            }
        }

        /// <summary>Null when there is no such bone; a blank placeholder skeleton makes the bone instead.</summary>
        public Bone FindBone(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            for (int i = 0; i < bones.Count; i++)
                if (bones.Items[i].data.name == boneName) return bones.Items[i];
            if (!data.isPlaceholder) return null;
            // The made bone has no parent and is appended after every other bone, so the next
            // UpdateWorldTransform places it relative to the skeleton's x and y only.
            var boneData = new BoneData(data.bones.Count, boneName, null);
            data.bones.Add(boneData);
            var bone = new Bone(boneData, this, null);
            bones.Add(bone);
            return bone;
        }

        public int FindBoneIndex(string boneName)
        {
            for (int i = 0; i < bones.Count; i++)
                if (bones.Items[i].data.name == boneName) return i;
            return -1;
        }

        /// <summary>Null when there is no such slot; a blank placeholder skeleton makes the slot instead.</summary>
        public Slot FindSlot(string slotName)
        {
            if (slotName == null) throw new ArgumentNullException("slotName");
            for (int i = 0; i < slots.Count; i++)
                if (slots.Items[i].data.name == slotName) return slots.Items[i];
            if (!data.isPlaceholder) return null;
            // A slot made for a placeholder hangs from the first bone, or from a bone named root
            // that FindBone makes on the spot when the skeleton has no bones.
            var root = RootBone ?? FindBone("root");
            var slotData = new SlotData(data.slots.Count, slotName, root.data);
            data.slots.Add(slotData);
            var slot = new Slot(slotData, root);
            slots.Add(slot);
            drawOrder.Add(slot);
            return slot;
        }

        public int FindSlotIndex(string slotName)
        {
            for (int i = 0; i < slots.Count; i++)
                if (slots.Items[i].data.name == slotName) return i;
            return -1;
        }

        public void SetSkin(string skinName)
        {
            Skin newSkin = data.FindSkin(skinName);
            if (newSkin == null) throw new ArgumentException("Skin not found: " + skinName, "skinName");
            SetSkin(newSkin);
        }

        public void SetSkin(Skin newSkin)
        {
            // Only the first skin set fills slots from their setup attachment names. Going from
            // one skin to another just swaps the skin and leaves the old skin's attachments on the
            // slots, where the Spine runtime puts on the new skin's attachments of the same names.
            if (newSkin != null && skin == null)
            {
                for (int i = 0; i < slots.Count; i++)
                {
                    Slot slot = slots.Items[i];
                    string name = slot.data.attachmentName;
                    if (name != null)
                    {
                        Attachment attachment = newSkin.GetAttachment(i, name);
                        if (attachment != null) slot.Attachment = attachment;
                    }
                }
            }
            skin = newSkin;
        }

        public Attachment GetAttachment(string slotName, string attachmentName)
        {
            return GetAttachment(data.FindSlotIndex(slotName), attachmentName);
        }

        public Attachment GetAttachment(int slotIndex, string attachmentName)
        {
            if (attachmentName == null) throw new ArgumentNullException("attachmentName");
            if (skin != null)
            {
                Attachment attachment = skin.GetAttachment(slotIndex, attachmentName);
                if (attachment != null) return attachment;
            }
            if (data.defaultSkin != null) return data.defaultSkin.GetAttachment(slotIndex, attachmentName);
            return null;
        }

        /// <summary>Puts the named attachment on the named slot (null clears it). A blank placeholder skeleton makes a missing attachment.</summary>
        public void SetAttachment(string slotName, string attachmentName)
        {
            if (slotName == null) throw new ArgumentNullException("slotName");
            Slot slot = FindSlot(slotName);
            if (slot == null) throw new Exception("Slot not found: " + slotName);
            if (attachmentName == null)
            {
                slot.Attachment = null;
                return;
            }
            int index = slot.data.index;
            Attachment attachment = GetAttachment(index, attachmentName);
            if (attachment == null && data.isPlaceholder)
            {
                if (data.defaultSkin == null)
                {
                    data.defaultSkin = new Skin("default");
                    data.skins.Add(data.defaultSkin);
                }
                // The made attachment is a RegionAttachment with zero size and no path. It is
                // stored in the default skin, so later lookups with the same slot and name find it
                // instead of making another.
                attachment = new RegionAttachment(attachmentName);
                data.defaultSkin.AddAttachment(index, attachmentName, attachment);
            }
            if (attachment == null) throw new Exception("Attachment not found: " + attachmentName + ", for slot: " + slotName);
            slot.Attachment = attachment;
        }

        public override string ToString() { return data.name ?? base.ToString(); }
    }

    public class Bone
    {
        public BoneData data;
        public Skeleton skeleton;
        public Bone parent;
        public ExposedList<Bone> children = new ExposedList<Bone>();
        public float x, y, rotation, scaleX, scaleY;
        public float a, b, c, d, worldX, worldY;

        public Bone(BoneData data, Skeleton skeleton, Bone parent)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
            this.skeleton = skeleton;
            this.parent = parent;
            if (parent != null) parent.children.Add(this);
            SetToSetupPose();
        }

        public BoneData Data { get { return data; } }
        public Skeleton Skeleton { get { return skeleton; } }
        public Bone Parent { get { return parent; } }
        public ExposedList<Bone> Children { get { return children; } }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }
        public float WorldX { get { return worldX; } }
        public float WorldY { get { return worldY; } }
        public float WorldRotationX { get { return (float)(Math.Atan2(c, a) * 180.0 / Math.PI); } }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
            rotation = data.rotation;
            scaleX = data.scaleX;
            scaleY = data.scaleY;
        }

        /// <summary>Composes this bone's local transform with its parent's (parents come first in the skeleton's list).</summary>
        public void UpdateWorldTransform()
        {
            // This stub ignores the skeleton's FlipX and FlipY, which the Spine runtime folds into
            // the world transform, so a flipped skeleton is posed here as if unflipped.
            double rad = rotation * Math.PI / 180.0;
            float la = (float)Math.Cos(rad) * scaleX, lb = -(float)Math.Sin(rad) * scaleY;
            float lc = (float)Math.Sin(rad) * scaleX, ld = (float)Math.Cos(rad) * scaleY;
            if (parent == null)
            {
                a = la; b = lb; c = lc; d = ld;
                worldX = x + skeleton.x;
                worldY = y + skeleton.y;
                return;
            }
            worldX = parent.a * x + parent.b * y + parent.worldX;
            worldY = parent.c * x + parent.d * y + parent.worldY;
            a = parent.a * la + parent.b * lc;
            b = parent.a * lb + parent.b * ld;
            c = parent.c * la + parent.d * lc;
            d = parent.c * lb + parent.d * ld;
        }

        public override string ToString() { return data.name; }
    }

    public class Slot
    {
        public SlotData data;
        public Bone bone;
        public float r, g, b, a;
        public Attachment attachment;
        public float attachmentTime;

        public Slot(SlotData data, Bone bone)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (bone == null) throw new ArgumentNullException("bone");
            this.data = data;
            this.bone = bone;
            SetToSetupPose();
        }

        public SlotData Data { get { return data; } }
        public Bone Bone { get { return bone; } }
        public Skeleton Skeleton { get { return bone.skeleton; } }
        public float R { get { return r; } set { r = value; } }
        public float G { get { return g; } set { g = value; } }
        public float B { get { return b; } set { b = value; } }
        public float A { get { return a; } set { a = value; } }

        public Attachment Attachment
        {
            get { return attachment; }
            set
            {
                // This stub sets attachmentTime even when the same attachment is set again, where
                // the Spine runtime returns early. The time is copied from skeleton.time, which no
                // code here advances.
                attachment = value;
                attachmentTime = bone.skeleton.time;
            }
        }

        internal void SetToSetupPose(int slotIndex)
        {
            r = data.r;
            g = data.g;
            b = data.b;
            a = data.a;
            Attachment = data.attachmentName == null ? null : bone.skeleton.GetAttachment(slotIndex, data.attachmentName);
        }

        public void SetToSetupPose()
        {
            SetToSetupPose(bone.skeleton.data.slots.IndexOf(data));
        }

        public override string ToString() { return data.name; }
    }
}
