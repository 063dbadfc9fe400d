// Stand-in for Unity's textures, sprites, fonts, materials, renderers, animation and canvas
// components: plain holders, except Texture2D, which keeps real pixels and reads and writes real
// PNGs through StbImageSharp and StbImageWriteSharp.
using System;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public sealed class Texture2D : Texture
    {
        internal readonly int width;
        internal readonly int height;
        internal Color32[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        /// <summary>
        /// The format and mipChain arguments are ignored and the texture is always a plain pixel
        /// array, where Unity creates the texture in the given format and with mipmaps when
        /// mipChain is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height)
        {
        }

        internal Texture2D Copy()
        {
            Texture2D copy = new Texture2D(width, height);
            Array.Copy(pixels, copy.pixels, pixels.Length);
            return copy;
        }

        public Color32[] GetPixels32()
        {
            return (Color32[])pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != pixels.Length)
                throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }

        /// <summary>Pixels outside the texture are ignored.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            // Unity instead clamps or repeats an outside coordinate according to the texture's
            // wrap mode.
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = new Color32(ToByte(color.r), ToByte(color.g), ToByte(color.b), ToByte(color.a));
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Round(Mathf.Clamp01(value) * 255f);
        }

        /// <summary>There is no graphics card to upload to: the pixels stay here.</summary>
        public void Apply()
        {
        }

        /// <summary>Copies from the screen, which nothing draws on here: the area read becomes black.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int tx = destX + x, ty = destY + y;
                    if (tx < width && ty < height) pixels[ty * width + tx] = new Color32(0, 0, 0, 255);
                }
        }

        public byte[] EncodeToPNG()
        {
            return Png.Encode(this);
        }
    }

    /// <summary>The PNG format, handed on to StbImageSharp (read) and StbImageWriteSharp (write): 8-bit RGBA, rows top first.</summary>
    internal static class Png
    {
        internal static byte[] Encode(Texture2D texture)
        {
            byte[] rgba = new byte[texture.width * texture.height * 4];
            for (int row = 0; row < texture.height; row++)
                for (int x = 0; x < texture.width; x++)
                {
                    Color32 c = texture.pixels[(texture.height - 1 - row) * texture.width + x];
                    int o = (row * texture.width + x) * 4;
                    rgba[o] = c.r;
                    rgba[o + 1] = c.g;
                    rgba[o + 2] = c.b;
                    rgba[o + 3] = c.a;
                }
            MemoryStream png = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(rgba, texture.width, texture.height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }

        internal static Texture2D Decode(byte[] data)
        {
            StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            Texture2D texture = new Texture2D(image.Width, image.Height);
            for (int row = 0; row < image.Height; row++)
                for (int x = 0; x < image.Width; x++)
                {
                    int o = (row * image.Width + x) * 4;
                    texture.pixels[(image.Height - 1 - row) * image.Width + x] = new Color32(image.Data[o], image.Data[o + 1], image.Data[o + 2], image.Data[o + 3]);
                }
            return texture;
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite()
        {
        }
    }

    public sealed class Font : Object
    {
        internal Font()
        {
        }
    }

    public sealed class Material : Object
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Renderer : Component
    {
        Material materialValue;

        public Material material
        {
            // With none set, a new white Material is made and kept here, where Unity gives the
            // renderer's own copy of its shared material.
            get { return materialValue ?? (materialValue = new Material()); }
            set { materialValue = value; }
        }
    }

    /// <summary>Animation clips are art that is not here: playing one shows nothing.</summary>
    public sealed class Animation : Behaviour
    {
        public bool Play()
        {
            return true;
        }

        /// <summary>
        /// Any name returns true here, where Unity returns false when no clip of that name can be
        /// played.
        /// </summary>
        public bool Play(string animation)
        {
            return true;
        }

        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay = 0
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
    }

    /// <summary>A form upload: the Graph stand-in keeps its files; its text fields are read by nothing.</summary>
    public class WWWForm
    {
        internal readonly System.Collections.Generic.List<(string field, byte[] contents, string fileName)> files = new System.Collections.Generic.List<(string, byte[], string)>();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            files.Add((fieldName, contents, fileName));
        }

        public void AddField(string fieldName, string value)
        {
        }
    }
}
