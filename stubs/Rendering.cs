// Stand-in for the Unity engine's rendering and audio: renderers, materials, sprites, text meshes, cameras,
// textures (blank PNGs, since nothing is drawn), particles and audio sources (what is played goes to the log).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }

        /// <summary>
        /// The property name is ignored, so any colour property sets color, while Unity sets only
        /// the property named.
        /// </summary>
        public void SetColor(string property, Color value) { color = value; }
        public void SetTexture(string property, Texture value) { mainTexture = value; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material _material;
        bool _ownMaterial;

        public int sortingOrder;

        /// <summary>The material this renderer shares until its first use through material.</summary>
        public Material sharedMaterial { get { return _material; } set { _material = value; _ownMaterial = false; } }

        /// <summary>The renderer's own copy, made at first use.</summary>
        public Material material
        {
            get
            {
                if (!_ownMaterial && _material != null) _material = new Material(_material) { name = _material.name + " (Instance)" };
                _ownMaterial = true;
                return _material;
            }
            set { _material = value; _ownMaterial = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public void Play() { Debug.Log("ParticleSystem " + name + " plays at " + transform.position); }
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>
        /// Copies nothing, where Unity reads the pixels of the active render texture into this one,
        /// and Apply below uploads nothing either.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        /// <summary>A valid PNG of the texture's size; its pixels are blank, since nothing is drawn.</summary>
        public byte[] EncodeToPNG()
        {
            var rows = new MemoryStream();
            using (var z = new ZLibStream(rows, CompressionLevel.Optimal, true))
            {
                var row = new byte[1 + width * 3];
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BigEndian(header, 0, width);
            BigEndian(header, 4, height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", rows.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        /// <summary>Takes the width and height from the PNG's header.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24 || data[0] != 137 || data[1] != 80 || data[12] != 'I' || data[13] != 'H') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        static void BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var length = new byte[4];
            BigEndian(length, 0, data.Length);
            png.Write(length, 0, 4);
            var body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Array.Copy(data, 0, body, 4, data.Length);
            png.Write(body, 0, body.Length);
            var crc = new byte[4];
            BigEndian(crc, 0, (int)Crc32(body));
            png.Write(crc, 0, 4);
        }

        static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        /// <summary>
        /// Draws nothing, where Unity renders the camera's view, into targetTexture when one is
        /// set.
        /// </summary>
        public void Render() { }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Played(clip); }
        public void PlayOneShot(AudioClip shot) { Played(shot); }

        void Played(AudioClip c)
        {
            Debug.Log("Audio: " + name + " plays " + (c == null ? "nothing" : c.name) + (AudioListener.pause ? " (paused)" : ""));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount;
    }
}
