// Stand-in for the Spine runtime's Spine.SkeletonJson: reads a skeleton's JSON export (bones, slots, skins, events, and each animation's name and length) into SkeletonData; keyframes are not read, as nothing is posed.
using System;
using System.IO;
using System.Text.Json;

namespace Spine
{
    public class SkeletonJson
    {
        /// <summary>A mesh whose geometry comes from another (parent) mesh, linked once all skins are read.</summary>
        public class LinkedMesh
        {
            public string parent, skin;
            public int slotIndex;
            public Attachment mesh;

            public LinkedMesh(Attachment mesh, string skin, int slotIndex, string parent)
            {
                this.mesh = mesh;
                this.skin = skin;
                this.slotIndex = slotIndex;
                this.parent = parent;
            }
        }

        readonly AttachmentLoader attachmentLoader;

        public float Scale { get; set; }

        public SkeletonJson(AttachmentLoader attachmentLoader)
        {
            if (attachmentLoader == null) throw new ArgumentNullException("attachmentLoader");
            this.attachmentLoader = attachmentLoader;
            Scale = 1;
        }

        public SkeletonData ReadSkeletonData(TextReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");
            return ReadSkeletonData(reader.ReadToEnd());
        }

        /// <summary>
        /// Spine's reader also fills ikConstraints and transformConstraints from the JSON; this
        /// stub never fills either list, so both stay empty.
        /// </summary>
        internal SkeletonData ReadSkeletonData(string json)
        {
            var skeletonData = new SkeletonData();
            using (var doc = JsonDocument.Parse(json))
            {
                var root = doc.RootElement;
                JsonElement e;
                if (root.TryGetProperty("skeleton", out e))
                {
                    skeletonData.hash = Str(e, "hash", null);
                    skeletonData.version = Str(e, "spine", null);
                    skeletonData.width = Num(e, "width", 0);
                    skeletonData.height = Num(e, "height", 0);
                    skeletonData.imagesPath = Str(e, "images", null);
                }

                if (root.TryGetProperty("bones", out e))
                {
                    foreach (var boneMap in e.EnumerateArray())
                    {
                        BoneData parent = null;
                        string parentName = Str(boneMap, "parent", null);
                        if (parentName != null)
                        {
                            parent = skeletonData.FindBone(parentName);
                            if (parent == null) throw new Exception("Parent bone not found: " + parentName);
                        }
                        var data = new BoneData(skeletonData.bones.Count, Str(boneMap, "name", null), parent);
                        data.length = Num(boneMap, "length", 0) * Scale;
                        data.x = Num(boneMap, "x", 0) * Scale;
                        data.y = Num(boneMap, "y", 0) * Scale;
                        data.rotation = Num(boneMap, "rotation", 0);
                        data.scaleX = Num(boneMap, "scaleX", 1);
                        data.scaleY = Num(boneMap, "scaleY", 1);
                        skeletonData.bones.Add(data);
                    }
                }

                if (root.TryGetProperty("slots", out e))
                {
                    foreach (var slotMap in e.EnumerateArray())
                    {
                        string boneName = Str(slotMap, "bone", null);
                        BoneData boneData = skeletonData.FindBone(boneName);
                        if (boneData == null) throw new Exception("Slot bone not found: " + boneName);
                        var data = new SlotData(skeletonData.slots.Count, Str(slotMap, "name", null), boneData);
                        string color = Str(slotMap, "color", null);
                        // Spine rejects a color string whose length is not eight; this stub skips
                        // shorter strings and reads only the first eight characters of longer
                        // ones.
                        if (color != null && color.Length >= 8)
                        {
                            data.r = Hex(color, 0);
                            data.g = Hex(color, 1);
                            data.b = Hex(color, 2);
                            data.a = Hex(color, 3);
                        }
                        data.attachmentName = Str(slotMap, "attachment", null);
                        skeletonData.slots.Add(data);
                    }
                }

                if (root.TryGetProperty("skins", out e))
                {
                    foreach (var skinMap in e.EnumerateObject())
                    {
                        var skin = new Skin(skinMap.Name);
                        foreach (var slotEntry in skinMap.Value.EnumerateObject())
                        {
                            int slotIndex = skeletonData.FindSlotIndex(slotEntry.Name);
                            foreach (var entry in slotEntry.Value.EnumerateObject())
                            {
                                var attachment = ReadAttachment(entry.Value, skin, entry.Name);
                                if (attachment != null) skin.AddAttachment(slotIndex, entry.Name, attachment);
                            }
                        }
                        skeletonData.skins.Add(skin);
                        if (skin.name == "default") skeletonData.defaultSkin = skin;
                    }
                }

                if (root.TryGetProperty("events", out e))
                {
                    foreach (var entry in e.EnumerateObject())
                    {
                        var data = new EventData(entry.Name);
                        data.Int = (int)Num(entry.Value, "int", 0);
                        data.Float = Num(entry.Value, "float", 0);
                        data.String = Str(entry.Value, "string", null);
                        skeletonData.events.Add(data);
                    }
                }

                if (root.TryGetProperty("animations", out e))
                {
                    // Spine builds timelines from each animation's keyframes; here every animation
                    // gets an empty timeline list, and its duration is the largest "time" found
                    // anywhere in its JSON, so keys at 0.2 and 1.5 give 1.5.
                    foreach (var entry in e.EnumerateObject())
                        skeletonData.animations.Add(new Animation(entry.Name, new ExposedList<Timeline>(), LastKeyTime(entry.Value)));
                }
            }
            skeletonData.bones.TrimExcess();
            skeletonData.slots.TrimExcess();
            skeletonData.skins.TrimExcess();
            skeletonData.events.TrimExcess();
            skeletonData.animations.TrimExcess();
            return skeletonData;
        }

        Attachment ReadAttachment(JsonElement map, Skin skin, string name)
        {
            name = Str(map, "name", name);
            string path = Str(map, "path", name);
            // An unknown type gives null, so the caller skips the attachment; Spine's reader
            // throws on a type it cannot parse.
            switch (Str(map, "type", "region"))
            {
                case "region":
                {
                    var region = attachmentLoader.NewRegionAttachment(skin, name, path);
                    if (region == null) return null;
                    region.Path = path;
                    region.x = Num(map, "x", 0) * Scale;
                    region.y = Num(map, "y", 0) * Scale;
                    region.scaleX = Num(map, "scaleX", 1);
                    region.scaleY = Num(map, "scaleY", 1);
                    region.rotation = Num(map, "rotation", 0);
                    region.width = Num(map, "width", 32) * Scale;
                    region.height = Num(map, "height", 32) * Scale;
                    region.UpdateOffset();
                    return region;
                }
                // Spine also reads the bounding box's vertices; this stub reads none.
                case "boundingbox":
                    return attachmentLoader.NewBoundingBoxAttachment(skin, name);
                // A linkedmesh is read like a plain mesh and never joined to its parent, since
                // LinkedMesh is not used here. No vertices, UVs or triangles are read for any
                // mesh, unlike Spine.
                case "mesh":
                case "linkedmesh":
                {
                    var mesh = attachmentLoader.NewMeshAttachment(skin, name, path);
                    if (mesh == null) return null;
                    mesh.Path = path;
                    mesh.Width = Num(map, "width", 0) * Scale;
                    mesh.Height = Num(map, "height", 0) * Scale;
                    return mesh;
                }
                case "weightedmesh":
                case "skinnedmesh":
                case "weightedlinkedmesh":
                {
                    var mesh = attachmentLoader.NewWeightedMeshAttachment(skin, name, path);
                    if (mesh == null) return null;
                    mesh.Path = path;
                    mesh.Width = Num(map, "width", 0) * Scale;
                    mesh.Height = Num(map, "height", 0) * Scale;
                    return mesh;
                }
            }
            return null;
        }

        /// <summary>An animation lasts until its last keyframe: the largest "time" anywhere in it.</summary>
        static float LastKeyTime(JsonElement element)
        {
            float max = 0;
            if (element.ValueKind == JsonValueKind.Object)
            {
                foreach (var p in element.EnumerateObject())
                {
                    if (p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number) max = Math.Max(max, p.Value.GetSingle());
                    else max = Math.Max(max, LastKeyTime(p.Value));
                }
            }
            else if (element.ValueKind == JsonValueKind.Array)
            {
                foreach (var item in element.EnumerateArray()) max = Math.Max(max, LastKeyTime(item));
            }
            return max;
        }

        static float Num(JsonElement map, string name, float defaultValue)
        {
            JsonElement v;
            if (map.ValueKind == JsonValueKind.Object && map.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.Number) return v.GetSingle();
            return defaultValue;
        }

        static string Str(JsonElement map, string name, string defaultValue)
        {
            JsonElement v;
            if (map.ValueKind == JsonValueKind.Object && map.TryGetProperty(name, out v) && v.ValueKind == JsonValueKind.String) return v.GetString();
            return defaultValue;
        }

        static float Hex(string hex, int index)
        {
            return Convert.ToInt32(hex.Substring(index * 2, 2), 16) / 255f;
        }
    }
}
