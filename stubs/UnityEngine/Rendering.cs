// Stand-in for Unity's renderers and image assets (Renderer, SpriteRenderer, Sprite, Texture2D):
// blank placeholders that keep their size, so bounds can be measured.
namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name };
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public int sortingOrder;

        /// <summary>The sprite's size in world units, scaled by the transform and centred on it.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.localScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.rect.size / sprite.pixelsPerUnit;
                return new Bounds(transform.position, new Vector3(Mathf.Abs(size.x * scale.x), Mathf.Abs(size.y * scale.y), 0));
            }
        }
    }
}
