// Stand-in for the Spine runtime's attachments (Spine.Attachment, RegionAttachment, MeshAttachment, WeightedMeshAttachment, BoundingBoxAttachment) and the AttachmentLoader interface: the geometry values kept, nothing drawn.
using System;

namespace Spine
{
    public abstract class Attachment
    {
        public string Name { get; private set; }

        protected Attachment(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }

        public override string ToString() { return Name; }
    }

    public interface AttachmentLoader
    {
        RegionAttachment NewRegionAttachment(Skin skin, string name, string path);

        MeshAttachment NewMeshAttachment(Skin skin, string name, string path);

        WeightedMeshAttachment NewWeightedMeshAttachment(Skin skin, string name, string path);

        BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, string name);
    }

    public class RegionAttachment : Attachment
    {
        public float x, y, rotation, scaleX = 1, scaleY = 1, width, height;
        public float regionOffsetX, regionOffsetY, regionWidth, regionHeight, regionOriginalWidth, regionOriginalHeight;
        public float[] offset = new float[8], uvs = new float[8];
        public float r = 1, g = 1, b = 1, a = 1;

        public RegionAttachment(string name) : base(name) { }

        public string Path { get; set; }
        public object RendererObject { get; set; }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public float Rotation { get { return rotation; } set { rotation = value; } }
        public float ScaleX { get { return scaleX; } set { scaleX = value; } }
        public float ScaleY { get { return scaleY; } set { scaleY = value; } }
        public float Width { get { return width; } set { width = value; } }
        public float Height { get { return height; } set { height = value; } }
        public float R { get { return r; } set { r = value; } }
        public float G { get { return g; } set { g = value; } }
        public float B { get { return b; } set { b = value; } }
        public float A { get { return a; } set { a = value; } }
        public float[] Offset { get { return offset; } }

        /// <summary>Works out the four corners of the region from its position, scale, rotation and size.</summary>
        public void UpdateOffset()
        {
            float w = width, h = height;
            // When the packed or original region size is zero, this stub falls back to the
            // attachment's own width and height, so a region-less attachment still gets finite
            // corners; the Spine runtime divides by the region sizes as they are. Example: width
            // 100, height 50, all region values 0, scale 1, rotation 0 at (0,0) gives corners
            // (-50,-25), (-50,25), (50,25), (50,-25).
            float origW = regionOriginalWidth > 0 ? regionOriginalWidth : w;
            float origH = regionOriginalHeight > 0 ? regionOriginalHeight : h;
            float regW = regionWidth > 0 ? regionWidth : origW;
            float regH = regionHeight > 0 ? regionHeight : origH;
            float localX2 = w * 0.5f, localY2 = h * 0.5f;
            float localX = -localX2, localY = -localY2;
            localX += regionOffsetX / origW * w;
            localY += regionOffsetY / origH * h;
            localX2 -= (origW - regionOffsetX - regW) / origW * w;
            localY2 -= (origH - regionOffsetY - regH) / origH * h;
            localX *= scaleX;
            localY *= scaleY;
            localX2 *= scaleX;
            localY2 *= scaleY;
            double radians = rotation * Math.PI / 180.0;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            float localXCos = localX * cos + x, localXSin = localX * sin;
            float localYCos = localY * cos + y, localYSin = localY * sin;
            float localX2Cos = localX2 * cos + x, localX2Sin = localX2 * sin;
            float localY2Cos = localY2 * cos + y, localY2Sin = localY2 * sin;
            offset[0] = localXCos - localYSin;
            offset[1] = localYCos + localXSin;
            offset[2] = localXCos - localY2Sin;
            offset[3] = localY2Cos + localXSin;
            offset[4] = localX2Cos - localY2Sin;
            offset[5] = localY2Cos + localX2Sin;
            offset[6] = localX2Cos - localYSin;
            offset[7] = localYCos + localX2Sin;
        }
    }

    public class BoundingBoxAttachment : Attachment
    {
        public float[] vertices;

        public BoundingBoxAttachment(string name) : base(name) { }

        public float[] Vertices { get { return vertices; } set { vertices = value; } }
    }

    /// <summary>What the two mesh kinds share: UVs, triangles, hull and the parent of a linked mesh.</summary>
    public abstract class MeshAttachmentBase : Attachment
    {
        public float[] regionUVs, uvs;
        public int[] triangles;
        public float regionU, regionV, regionU2 = 1, regionV2 = 1;
        public bool regionRotate;
        public float r = 1, g = 1, b = 1, a = 1;
        public bool inheritFFD;

        protected MeshAttachmentBase(string name) : base(name) { }

        public string Path { get; set; }
        public object RendererObject { get; set; }
        public float R { get { return r; } set { r = value; } }
        public float G { get { return g; } set { g = value; } }
        public float B { get { return b; } set { b = value; } }
        public float A { get { return a; } set { a = value; } }
        public float Width { get; set; }
        public float Height { get; set; }
        public int HullLength { get; set; }
        public int[] Edges { get; set; }
        public int[] Triangles { get { return triangles; } set { triangles = value; } }
        public float[] RegionUVs { get { return regionUVs; } set { regionUVs = value; } }
        public float[] UVs { get { return uvs; } set { uvs = value; } }
        public bool InheritFFD { get { return inheritFFD; } set { inheritFFD = value; } }

        /// <summary>Maps the region UVs into the atlas region.</summary>
        public void UpdateUVs()
        {
            // With no regionUVs this stub returns and leaves uvs untouched, whereas the Spine
            // runtime reads regionUVs directly and would throw.
            if (regionUVs == null) return;
            float u = regionU, v = regionV, width = regionU2 - regionU, height = regionV2 - regionV;
            if (uvs == null || uvs.Length != regionUVs.Length) uvs = new float[regionUVs.Length];
            if (regionRotate)
            {
                for (int i = 0, n = uvs.Length; i + 1 < n; i += 2)
                {
                    uvs[i] = u + regionUVs[i + 1] * width;
                    uvs[i + 1] = v + height - regionUVs[i] * height;
                }
            }
            else
            {
                for (int i = 0, n = uvs.Length; i + 1 < n; i += 2)
                {
                    uvs[i] = u + regionUVs[i] * width;
                    uvs[i + 1] = v + regionUVs[i + 1] * height;
                }
            }
        }
    }

    public class MeshAttachment : MeshAttachmentBase
    {
        public float[] vertices;
        public MeshAttachment parentMesh;

        public MeshAttachment(string name) : base(name) { }

        public float[] Vertices { get { return vertices; } set { vertices = value; } }

        /// <summary>A linked mesh takes its geometry from its parent.</summary>
        public MeshAttachment ParentMesh
        {
            get { return parentMesh; }
            set
            {
                parentMesh = value;
                if (value != null)
                {
                    vertices = value.vertices;
                    regionUVs = value.regionUVs;
                    triangles = value.triangles;
                    HullLength = value.HullLength;
                    Edges = value.Edges;
                    Width = value.Width;
                    Height = value.Height;
                }
            }
        }
    }

    public class WeightedMeshAttachment : MeshAttachmentBase
    {
        public int[] bones;
        public float[] weights;
        public WeightedMeshAttachment parentMesh;

        public WeightedMeshAttachment(string name) : base(name) { }

        public int[] Bones { get { return bones; } set { bones = value; } }
        public float[] Weights { get { return weights; } set { weights = value; } }

        /// <summary>A linked mesh takes its geometry from its parent.</summary>
        public WeightedMeshAttachment ParentMesh
        {
            get { return parentMesh; }
            set
            {
                parentMesh = value;
                if (value != null)
                {
                    bones = value.bones;
                    weights = value.weights;
                    regionUVs = value.regionUVs;
                    triangles = value.triangles;
                    HullLength = value.HullLength;
                    Edges = value.Edges;
                    Width = value.Width;
                    Height = value.Height;
                }
            }
        }
    }

    /// <summary>Makes attachments with no atlas region (nothing is drawn).</summary>
    internal class PlainAttachmentLoader : AttachmentLoader
    {
        public RegionAttachment NewRegionAttachment(Skin skin, string name, string path) { return new RegionAttachment(name) { Path = path }; }

        public MeshAttachment NewMeshAttachment(Skin skin, string name, string path) { return new MeshAttachment(name) { Path = path }; }

        public WeightedMeshAttachment NewWeightedMeshAttachment(Skin skin, string name, string path) { return new WeightedMeshAttachment(name) { Path = path }; }

        public BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, string name) { return new BoundingBoxAttachment(name); }
    }
}
