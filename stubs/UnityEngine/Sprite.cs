// Stand-in for Unity's UnityEngine.Sprite and SpriteMeshType: a rectangle of a texture with a pivot; nothing is drawn.
namespace UnityEngine
{
    public enum SpriteMeshType
    {
        FullRect = 0,
        Tight = 1,
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }
        // In pixels from the rect's bottom-left corner, as Unity gives it.
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }
        /// <summary>
        /// Always the full rect scaled by pixelsPerUnit and offset by the pivot, whatever meshType
        /// and extrude were passed, whereas Unity fits a Tight sprite's bounds to its trimmed mesh.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                Vector3 center = new Vector3((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit, 0f);
                return new Bounds(center, size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, new Vector4(0f, 0f, 0f, 0f));
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, new Vector4(0f, 0f, 0f, 0f));
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude)
        {
            return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, new Vector4(0f, 0f, 0f, 0f));
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType)
        {
            return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, new Vector4(0f, 0f, 0f, 0f));
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (texture == null) return null;
            Sprite sprite = new Sprite();
            sprite.name = texture.name;
            sprite.texture = texture;
            sprite.rect = rect;
            // Create takes the pivot normalized to the rect; the property reports pixels.
            sprite.pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            sprite.pixelsPerUnit = pixelsPerUnit > 0f ? pixelsPerUnit : 100f;
            sprite.border = border;
            return sprite;
        }
    }
}
