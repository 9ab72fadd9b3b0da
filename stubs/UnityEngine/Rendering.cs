// Stand-in for Unity's engine (UnityEngine.dll): textures, text assets, cameras, renderers, 2D colliders and
// point queries, particle systems. Nothing is drawn; sizes and positions are kept as Unity computes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Reads the size of PNG or JPEG data; returns false (and keeps its size) for other data.
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize.TryRead(data, out w, out h)) return false;
            width = w;
            height = h;
            return true;
        }

        public void Apply() { }
    }

    internal static class ImageSize
    {
        public static bool TryRead(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d == null) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int length = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + length;
                }
            }
            return false;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] data) { this.data = data; }

        public string text { get { return Encoding.UTF8.GetString(data); } }

        public byte[] bytes { get { return data; } }

        public override string ToString() { return text; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        // A unit quad at the object's world position, scaled by its world scale.
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;

        public float orthographicSize { get; set; } = 5f;

        public float fieldOfView { get; set; } = 60f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                return Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        // Orthographic mapping: the screen's centre is the camera's position; half the screen height is orthographicSize.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize / (Screen.height / 2f);
            Vector3 cam = transform.position;
            return new Vector3(cam.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                               cam.y + (position.y - Screen.height / 2f) * unitsPerPixel,
                               cam.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = (Screen.height / 2f) / orthographicSize;
            Vector3 cam = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - cam.x) * pixelsPerUnit,
                               Screen.height / 2f + (position.y - cam.y) * pixelsPerUnit,
                               position.z - cam.z);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool OverlapPoint(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        public Vector2 offset { get; set; }

        public Vector2 center { get { return offset; } set { offset = value; } }

        // The point, taken into the collider's local space (position, rotation and scale undone), against the box.
        internal override bool OverlapPoint(Vector2 point)
        {
            Vector3 world = new Vector3(point.x, point.y, transform.position.z);
            Vector3 local = transform.InverseTransformPoint(world);
            return Math.Abs(local.x - offset.x) <= size.x / 2f && Math.Abs(local.y - offset.y) <= size.y / 2f;
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Engine.Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>())
                .Where(c => !c.destroyed && c.enabled && c.OverlapPoint(point)).ToArray();
        }

        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPointAll(point).FirstOrDefault(); }
    }

    public class ParticleSystem : Component
    {
        float playedAt = float.NegativeInfinity;

        public float duration { get { return 5f; } }

        public bool isPlaying { get { return Time.time < playedAt + duration; } }

        public void Play() { playedAt = Time.time; }

        public void Stop() { playedAt = float.NegativeInfinity; }
    }
}
