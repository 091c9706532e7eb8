using System;
using System.IO;

namespace Wellemex.App.Editor.PointCloudProfileAligner.Db
{
    /// <summary>
    /// The points of a LAS file (ASPRS LAS 1.0 to 1.4, uncompressed): coordinates and, for the point formats that
    /// carry them (2, 3, 5, 7, 8, 10), colours.
    /// </summary>
    internal class LasPointFile
    {
        /// <summary>
        /// x, y, z of each point, scaled and offset as the header says.
        /// </summary>
        public double[] Points { get; private set; }

        /// <summary>
        /// 0xRRGGBB of each point; null when the point format has no colour.
        /// </summary>
        public int[] Colors { get; private set; }

        public int Count
        {
            get { return Points.Length / 3; }
        }

        /// <summary>
        /// Reads the file; InvalidDataException when it is no LAS file, or a compressed (LAZ) one.
        /// </summary>
        public static LasPointFile Read(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                if (new string(reader.ReadChars(4)) != "LASF")
                {
                    throw new InvalidDataException("Not a LAS file: " + path);
                }

                reader.BaseStream.Position = 24;
                byte major = reader.ReadByte();
                byte minor = reader.ReadByte();

                reader.BaseStream.Position = 94;
                ushort headerSize = reader.ReadUInt16();
                uint pointOffset = reader.ReadUInt32();

                reader.BaseStream.Position = 104;
                byte format = reader.ReadByte();
                ushort recordLength = reader.ReadUInt16();
                ulong count = reader.ReadUInt32();

                if ((format & 0xC0) != 0)
                {
                    throw new InvalidDataException("Compressed LAS (LAZ) is not read: " + path);
                }

                reader.BaseStream.Position = 131;
                double sx = reader.ReadDouble(), sy = reader.ReadDouble(), sz = reader.ReadDouble();
                double ox = reader.ReadDouble(), oy = reader.ReadDouble(), oz = reader.ReadDouble();

                if (major == 1 && minor >= 4 && headerSize >= 255 && count == 0)
                {
                    reader.BaseStream.Position = 247;
                    count = reader.ReadUInt64();
                }

                int colorOffset = ColorOffset(format);
                long available = (reader.BaseStream.Length - pointOffset) / Math.Max((int)recordLength, 1);
                if (recordLength < 12 || (colorOffset > 0 && recordLength < colorOffset + 6) || (long)count > available)
                {
                    throw new InvalidDataException("Point records do not fit the file: " + path);
                }

                var file = new LasPointFile
                {
                    Points = new double[count * 3],
                    Colors = colorOffset > 0 ? new int[count] : null
                };

                for (ulong i = 0; i < count; i++)
                {
                    reader.BaseStream.Position = pointOffset + (long)i * recordLength;
                    file.Points[i * 3] = reader.ReadInt32() * sx + ox;
                    file.Points[i * 3 + 1] = reader.ReadInt32() * sy + oy;
                    file.Points[i * 3 + 2] = reader.ReadInt32() * sz + oz;
                    if (colorOffset > 0)
                    {
                        // 16-bit red, green, blue: their high bytes.
                        reader.BaseStream.Position += colorOffset - 12;
                        file.Colors[i] = (reader.ReadUInt16() >> 8 << 16) | (reader.ReadUInt16() >> 8 << 8) | (reader.ReadUInt16() >> 8);
                    }
                }

                return file;
            }
        }

        /// <summary>
        /// Where a point record keeps its red, green and blue (0: nowhere).
        /// </summary>
        private static int ColorOffset(byte format)
        {
            switch (format & 0x3F)
            {
                case 2: return 20;
                case 3: case 5: return 28;
                case 7: case 8: case 10: return 30;
                default: return 0;
            }
        }
    }
}
