using System;
using System.IO;
using System.Linq;

namespace Common.Utils
{
    /// <summary>
    /// Wraps a PNG image, unchanged, in an .ico file of one image, as Windows Vista and later
    /// read it.
    /// </summary>
    public static class PngIconConverter
    {
        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        /// <summary>
        /// Returns false, writing nothing, when the input is no PNG.
        /// </summary>
        public static bool ConvertToIcon(Stream input, Stream output)
        {
            byte[] png;
            using (var memoryStream = new MemoryStream())
            {
                input.CopyTo(memoryStream);
                png = memoryStream.ToArray();
            }

            // The IHDR chunk comes first: its width and height are big-endian at offsets 16 and 20.
            if (png.Length < 24 || !png.Take(PngSignature.Length).SequenceEqual(PngSignature))
            {
                return false;
            }

            int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
            int height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];

            var writer = new BinaryWriter(output);
            // ICONDIR: reserved, type 1 (icon), one image.
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)1);
            // ICONDIRENTRY: a side of 256 or more is written as 0.
            writer.Write((byte)(width >= 256 ? 0 : width));
            writer.Write((byte)(height >= 256 ? 0 : height));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(png.Length);
            writer.Write(6 + 16);
            writer.Write(png);
            writer.Flush();
            return true;
        }
    }
}
