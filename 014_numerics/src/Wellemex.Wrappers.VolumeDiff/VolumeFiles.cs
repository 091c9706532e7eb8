/*
 * Reads and writes the files behind the path overloads: ESRI ASCII grids and .tra cross sections.
 * Both readers split the whole file into whitespace-separated words through Words and parse
 * numbers in the invariant culture. FromFiles reads two inputs, compares them and disposes them.
 * IsFileError is the filter every caller uses to turn a read or write failure into a null answer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Grids;

namespace Wellemex.Wrappers.Volumes
{
    // The files the path overloads read and write (README, "Volumes (014): files").
    internal static class VolumeFiles
    {
        /// <summary>
        /// The invariant culture keeps the decimal point independent of the machine's locale.
        /// </summary>
        static readonly CultureInfo C = CultureInfo.InvariantCulture;

        // The failures of reading or writing a file: the calls answer null for them.
        internal static bool IsFileError(Exception e)
        {
            // FormatException and OverflowException come from parsing bad numbers, and
            // InvalidDataException from the readers' own checks. ArgumentException also covers a
            // duplicate station rejected by SortedDictionary.Add.
            return e is IOException || e is InvalidDataException || e is UnauthorizedAccessException || e is FormatException || e is OverflowException
                || e is ArgumentException || e is NotSupportedException;
        }

        // Reads both inputs and compares them; null when one is missing or unreadable.
        internal static VolumeDiffOutputData FromFiles<T>(Func<string, T> read, string path1, string path2,
            Func<T, T, VolumeDiffOutputData> compare) where T : class, IDisposable
        {
            // Both inputs start as null so that the finally block disposes only what was read; if
            // reading path2 fails, input1 is still disposed.
            T input1 = null, input2 = null;
            try
            {
                input1 = read(path1);
                input2 = read(path2);
                return compare(input1, input2);
            }
            catch (Exception e) when (IsFileError(e))
            {
                return null;
            }
            finally
            {
                input1?.Dispose();
                input2?.Dispose();
            }
        }

        static string[] Words(string path)
        {
            // Null separators split on any whitespace, and RemoveEmptyEntries drops the empty
            // words between runs of it, so line breaks carry no meaning.
            return File.ReadAllText(path).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        //
        // ESRI ASCII grid: header lines "key value" (ncols, nrows, xllcenter or xllcorner, yllcenter or yllcorner,
        // cellsize, or dx and dy, optional NODATA_value), then nrows rows of ncols heights, the northern row first.
        // Cell centres are the grid's nodes.
        //
        internal static BinaryGrid ReadGrid(string path)
        {
            string[] words = Words(path);
            var header = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
            int k = 0;
            // The header is the leading run of pairs whose key starts with a letter; the first
            // number ends it. A repeated key keeps its last value, and the lookups ignore case.
            while (k + 1 < words.Length && char.IsLetter(words[k][0]))
            {
                header[words[k]] = double.Parse(words[k + 1], C);
                k += 2;
            }
            double cols, rows, dx, dy, x, y, nodata;
            // When cellsize is present it sets both spacings; otherwise dx and dy must both be
            // given. Zero marks a missing spacing, and the next check rejects it; !(dx > 0) also
            // rejects NaN.
            if (header.TryGetValue("cellsize", out dx)) dy = dx;
            else if (!header.TryGetValue("dx", out dx) || !header.TryGetValue("dy", out dy)) dx = dy = 0;
            if (!header.TryGetValue("ncols", out cols) || !header.TryGetValue("nrows", out rows) || cols < 1 || rows < 1 || !(dx > 0) || !(dy > 0))
                throw new InvalidDataException("An ESRI ASCII grid names ncols, nrows and cellsize.");
            // A corner origin moves half a cell to the first centre: xllcorner 100 with cellsize 2
            // gives 101.
            if (header.TryGetValue("xllcenter", out x)) { }
            else if (header.TryGetValue("xllcorner", out x)) x += dx / 2;
            else throw new InvalidDataException("An ESRI ASCII grid names xllcenter or xllcorner.");
            if (header.TryGetValue("yllcenter", out y)) { }
            else if (header.TryGetValue("yllcorner", out y)) y += dy / 2;
            else throw new InvalidDataException("An ESRI ASCII grid names yllcenter or yllcorner.");
            if (!header.TryGetValue("nodata_value", out nodata)) nodata = Module1.UndefinedHeight;
            // The casts truncate a fractional count, for example 3.7 to 3, and the check below
            // then requires exactly that many heights.
            uint w = (uint)cols, h = (uint)rows;
            if (words.Length - k != (long)w * h) throw new InvalidDataException("The ESRI ASCII grid does not hold ncols x nrows heights.");
            var grid = new BinaryGrid(x, y, dx, dy, w, h);
            try
            {
                for (uint r = 0; r < h; r++)
                    for (uint i = 0; i < w; i++)
                    {
                        // The first row in the file is the northern one: with h = 3, r = 0 lands
                        // at y + 2·dy. Heights equal to nodata are not set.
                        double z = double.Parse(words[k + r * w + i], C);
                        if (z != nodata) grid.SetHeight(x + i * dx, y + (h - 1 - r) * dy, z);
                    }
            }
            catch
            {
                // The half-built grid is disposed before the exception goes on to the caller's
                // filter.
                grid.Dispose();
                throw;
            }
            return grid;
        }

        /// <summary>
        /// Writes a header that ReadGrid accepts, with centre origins and cellsize, or dx and dy
        /// when the two differ, followed by rows from north to south.
        /// </summary>
        internal static unsafe void WriteGrid(BinaryGrid grid, string path)
        {
            GridHead* g = (GridHead*)grid.GetNativePtr().ToPointer();
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("ncols {0}", g->W);
                writer.WriteLine("nrows {0}", g->H);
                writer.WriteLine(string.Format(C, "xllcenter {0:R}", g->OX));
                writer.WriteLine(string.Format(C, "yllcenter {0:R}", g->OY));
                if (g->DX == g->DY) writer.WriteLine(string.Format(C, "cellsize {0:R}", g->DX));
                else { writer.WriteLine(string.Format(C, "dx {0:R}", g->DX)); writer.WriteLine(string.Format(C, "dy {0:R}", g->DY)); }
                writer.WriteLine(string.Format(C, "NODATA_value {0:R}", Module1.UndefinedHeight));
                var row = new string[g->W];
                // r is a long because an unsigned counter would wrap at zero and never end the
                // loop.
                for (long r = g->H - 1; r >= 0; r--)
                {
                    for (uint i = 0; i < g->W; i++) row[i] = g->Z[r * g->W + i].ToString("R", C);
                    writer.WriteLine(string.Join(" ", row));
                }
            }
        }

        //
        // Cross sections (.tra): per station a line "station n" and n lines "offset height".
        //
        internal static SortedDictionary<double, double[]> ReadSections(string path)
        {
            // Each station takes 2 + 2n words: "10 2 0 5 1 6" is station 10 with the points (0, 5)
            // and (1, 6), and k advances by 6.
            string[] words = Words(path);
            var sections = new SortedDictionary<double, double[]>();
            for (int k = 0; k < words.Length;)
            {
                double station = double.Parse(words[k], C);
                // A missing count becomes -1 so that the check below rejects the station.
                int n = k + 1 < words.Length ? int.Parse(words[k + 1], C) : -1;
                if (n < 0 || k + 2 + 2 * n > words.Length) throw new InvalidDataException("A station of the .tra file lacks its points.");
                var points = new double[2 * n];
                for (int i = 0; i < points.Length; i++) points[i] = double.Parse(words[k + 2 + i], C);
                // Offsets must grow strictly, because Profiles.Height scans forward for the first
                // offset that is not below the one asked for and interpolates from there.
                for (int i = 2; i < points.Length; i += 2)
                    if (points[i] <= points[i - 2]) throw new InvalidDataException("The offsets of a station grow from left to right.");
                sections.Add(station, points);
                k += 2 + 2 * n;
            }
            return sections;
        }
    }
}
