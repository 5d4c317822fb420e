// Stand-in for UnityEngine's Texture2D: a pixel array (bottom row first) that reads and writes 8-bit PNG.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color32[] pixels_;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// This stub ignores textureFormat and mipChain and always stores the pixels as Color32,
        /// unlike Unity, where the format sets how pixels are stored and mipChain adds mip levels.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels_ = new Color32[width * height];
        }

        public Color[] GetPixels() => Array.ConvertAll(pixels_, c => (Color)c);

        public void SetPixels(Color[] colors)
        {
            // This stub accepts an array of any length and makes it the new pixel array, unlike
            // Unity, which rejects an array whose length is not width times height.
            pixels_ = Array.ConvertAll(colors, c => (Color32)c);
        }

        public Color32[] GetPixels32() => (Color32[])pixels_.Clone();

        /// <summary>Nothing is uploaded anywhere; the pixels are already in place.</summary>
        public void Apply()
        {
        }

        /// <summary>Nothing is ever rendered, so there is nothing to read back.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>Takes the size from a PNG (and its pixels when 8-bit RGB or RGBA); false for other data.</summary>
        public bool LoadImage(byte[] data)
        {
            // This stub refuses JPG data and leaves the texture unchanged, unlike Unity, which
            // also decodes JPG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            pixels_ = new Color32[width * height];
            // In this stub, palette, grayscale, 16-bit and interlaced PNGs take the new size but
            // keep all-transparent black pixels, and the method still returns true; Unity decodes
            // the pixels of these PNGs as well.
            DecodePng(data);
            return true;
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels_[y * width + x];
                    raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
                }
            }
            var zipped = new MemoryStream();
            using (var z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 6;
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", zipped.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal override Object CloneShallow()
        {
            var copy = (Texture2D)base.CloneShallow();
            copy.pixels_ = (Color32[])pixels_.Clone();
            return copy;
        }

        private void DecodePng(byte[] data)
        {
            int colorType = data[25];
            int channels = colorType == 6 ? 4 : colorType == 2 ? 3 : 0;
            if (data[24] != 8 || channels == 0 || data[28] != 0)
            {
                return;
            }
            var idat = new MemoryStream();
            for (int pos = 8; pos + 8 <= data.Length;)
            {
                int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(pos));
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (type == "IDAT")
                {
                    idat.Write(data, pos + 8, length);
                }
                pos += 12 + length;
            }
            idat.Position = 0;
            var raw = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                z.CopyTo(raw);
            }
            byte[] bytes = raw.ToArray();
            int stride = width * channels;
            var previous = new byte[stride];
            var line = new byte[stride];
            for (int row = 0; row < height; row++)
            {
                int start = row * (stride + 1);
                if (start + 1 + stride > bytes.Length)
                {
                    return;
                }
                int filter = bytes[start];
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? line[i - channels] : 0;
                    int b = previous[i];
                    int c = i >= channels ? previous[i - channels] : 0;
                    int x = bytes[start + 1 + i];
                    switch (filter)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4: x += Paeth(a, b, c); break;
                    }
                    line[i] = (byte)x;
                }
                int y = height - 1 - row;
                for (int px = 0; px < width; px++)
                {
                    int o = px * channels;
                    pixels_[y * width + px] = new Color32(line[o], line[o + 1], line[o + 2], channels == 4 ? line[o + 3] : (byte)255);
                }
                (previous, line) = (line, previous);
            }
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }

        private static void WriteChunk(Stream png, string type, byte[] body)
        {
            var length = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(length, body.Length);
            png.Write(length, 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            png.Write(typeBytes, 0, 4);
            png.Write(body, 0, body.Length);
            uint crc = Crc(Crc(0xFFFFFFFFu, typeBytes), body) ^ 0xFFFFFFFFu;
            var crcBytes = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(crcBytes, crc);
            png.Write(crcBytes, 0, 4);
        }

        private static uint Crc(uint crc, byte[] bytes)
        {
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }
    }
}
