// Stand-in for Unity's textures, sprites, fonts, materials, renderers, animation and canvas
// components: plain holders, except Texture2D, which keeps real pixels and writes real PNGs.
using System;
using System.IO;
using System.IO.Compression;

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
        internal TextureFormat format;
        internal int uploads;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
            : this(width, height)
        {
            format = textureFormat;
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
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = new Color32(ToByte(color.r), ToByte(color.g), ToByte(color.b), ToByte(color.a));
        }

        static byte ToByte(float value)
        {
            return (byte)Math.Round(Mathf.Clamp01(value) * 255f);
        }

        /// <summary>There is no graphics card to upload to: the pixels stay here, and uploads are counted.</summary>
        public void Apply()
        {
            uploads++;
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

    /// <summary>The PNG format: 8-bit RGBA, rows top first, zlib-deflated.</summary>
    internal static class Png
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        internal static byte[] Encode(Texture2D texture)
        {
            MemoryStream raw = new MemoryStream();
            for (int row = texture.height - 1; row >= 0; row--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < texture.width; x++)
                {
                    Color32 c = texture.pixels[row * texture.width + x];
                    raw.WriteByte(c.r);
                    raw.WriteByte(c.g);
                    raw.WriteByte(c.b);
                    raw.WriteByte(c.a);
                }
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

            MemoryStream png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, (uint)texture.width);
            WriteBigEndian(header, 4, (uint)texture.height);
            header[8] = 8;
            header[9] = 6;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static Texture2D Decode(byte[] data)
        {
            int pos = 8;
            int width = 0, height = 0, colorType = 0;
            MemoryStream packed = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int length = (int)ReadBigEndian(data, pos);
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IHDR")
                {
                    width = (int)ReadBigEndian(data, pos + 8);
                    height = (int)ReadBigEndian(data, pos + 12);
                    colorType = data[pos + 17];
                    if (data[pos + 16] != 8 || (colorType != 2 && colorType != 6) || data[pos + 20] != 0)
                        throw new NotSupportedException("only 8-bit RGB or RGBA PNGs without interlacing are read");
                }
                else if (type == "IDAT") packed.Write(data, pos + 8, length);
                pos += length + 12;
            }
            int channels = colorType == 6 ? 4 : 3;
            int stride = width * channels;
            MemoryStream raw = new MemoryStream();
            packed.Position = 0;
            using (ZLibStream z = new ZLibStream(packed, CompressionMode.Decompress)) z.CopyTo(raw);
            byte[] bytes = raw.ToArray();
            byte[] previous = new byte[stride];
            byte[] current = new byte[stride];
            Texture2D texture = new Texture2D(width, height);
            for (int row = 0; row < height; row++)
            {
                int filter = bytes[row * (stride + 1)];
                Array.Copy(bytes, row * (stride + 1) + 1, current, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int left = i >= channels ? current[i - channels] : 0;
                    int up = previous[i];
                    int upLeft = i >= channels ? previous[i - channels] : 0;
                    int add = filter == 1 ? left : filter == 2 ? up : filter == 3 ? (left + up) / 2 : filter == 4 ? Paeth(left, up, upLeft) : 0;
                    current[i] = (byte)(current[i] + add);
                }
                for (int x = 0; x < width; x++)
                {
                    int o = x * channels;
                    texture.pixels[(height - 1 - row) * width + x] = new Color32(current[o], current[o + 1], current[o + 2], channels == 4 ? current[o + 3] : (byte)255);
                }
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
            return texture;
        }

        static int Paeth(int a, int b, int c)
        {
            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        static void Chunk(Stream output, string type, byte[] body)
        {
            byte[] head = new byte[8];
            WriteBigEndian(head, 0, (uint)body.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            output.Write(head, 0, 8);
            output.Write(body, 0, body.Length);
            byte[] crc = new byte[4];
            WriteBigEndian(crc, 0, Crc(head, 4, 4, body));
            output.Write(crc, 0, 4);
        }

        static uint Crc(byte[] head, int offset, int count, byte[] body)
        {
            if (crcTable == null)
            {
                crcTable = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    crcTable[n] = c;
                }
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) crc = crcTable[(crc ^ head[i]) & 0xFF] ^ (crc >> 8);
            foreach (byte b in body) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }

        static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static uint ReadBigEndian(byte[] buffer, int offset)
        {
            return (uint)(buffer[offset] << 24 | buffer[offset + 1] << 16 | buffer[offset + 2] << 8 | buffer[offset + 3]);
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
            get { return materialValue ?? (materialValue = new Material()); }
            set { materialValue = value; }
        }
    }

    /// <summary>Animation clips are art that is not here: the component keeps which clip plays.</summary>
    public sealed class Animation : Behaviour
    {
        internal string playing;

        public bool Play()
        {
            playing = "default";
            return true;
        }

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void Stop()
        {
            playing = null;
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

    public class WWWForm
    {
        internal readonly System.Collections.Generic.Dictionary<string, string> fields = new System.Collections.Generic.Dictionary<string, string>();
        internal readonly System.Collections.Generic.List<(string field, byte[] contents, string fileName)> files = new System.Collections.Generic.List<(string, byte[], string)>();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            files.Add((fieldName, contents, fileName));
        }

        public void AddField(string fieldName, string value)
        {
            fields[fieldName] = value;
        }
    }
}
