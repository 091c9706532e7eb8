using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Wellemex.Wrappers.Volumes
{
    public static partial class Profiles
    {
        // Volumes between two cross-section files (.tra): at each station both files hold, the areas between the two
        // sections (section 2 below section 1 is cut, above is fill; topsoil = thickness x the width where they differ),
        // and from station to station the volumes by average end areas (cut times CutFactor). resultFilePath, when given,
        // receives the table of stations. Null when a file is missing or unreadable or no station is in both with offsets in common.
        unsafe public static VolumeDiffOutputData VolumeDiffProfiles(ProfileVolumeDiffCalcConfig config, String tra1FilePath, String tra2FilePath,
            String resultFilePath)
        {
            // c points at the configuration's doubles: c[0] is CutFactor and c[1] is the topsoil
            // thickness.
            double* c = (double*)config.GetNativePtr().ToPointer();
            // The table is disposed on every exit, including the null returns.
            using (VolumeDiffProfilesResult table = new VolumeDiffProfilesResult())
            {
                try
                {
                    // An unreadable file or a malformed .tra throws here, and the filter below
                    // turns that into null.
                    SortedDictionary<double, double[]> sections1 = VolumeFiles.ReadSections(tra1FilePath);
                    SortedDictionary<double, double[]> sections2 = VolumeFiles.ReadSections(tra2FilePath);
                    double[] last = null;
                    // A SortedDictionary enumerates stations in ascending order, so row[0] -
                    // last[0] below is always positive.
                    foreach (KeyValuePair<double, double[]> station in sections1)
                    {
                        double[] section1 = station.Value, section2;
                        // Skipped: a station missing from file 2, an empty section, or two
                        // sections whose offset ranges do not overlap. Index Length - 2 is the
                        // last offset.
                        if (!sections2.TryGetValue(station.Key, out section2) || section1.Length == 0 || section2.Length == 0
                            || Math.Max(section1[0], section2[0]) > Math.Min(section1[section1.Length - 2], section2[section2.Length - 2]))
                            continue;
                        // Layout: 0 station, 1 to 3 the cut, fill and topsoil areas, 4 to 6 the
                        // cut, fill and topsoil volumes.
                        double[] row = new double[Module1.RowSize];
                        row[0] = station.Key;
                        Areas(station.Value, section2, out row[1], out row[2], out row[3]);
                        // The width where the sections differ, times the thickness, gives the
                        // topsoil area. For example, 12 x 0.2 = 2.4.
                        row[3] *= c[1];
                        if (last != null)
                            for (int k = 1; k <= 3; k++)
                                row[3 + k] = (last[k] + row[k]) / 2 * (row[0] - last[0]) * (k == 1 ? c[0] : 1);
                        Module1.Append((ProfileResultNative*)table.GetNativePtr().ToPointer(), row);
                        // last holds the previous kept station, so a volume spans any skipped
                        // stations between the two.
                        last = row;
                    }
                    // No usable station gives null and writes no file.
                    if (table.Size() == 0)
                        return (null);
                    // The write sits inside the try, so a failed write also returns null.
                    if (!String.IsNullOrEmpty(resultFilePath))
                        WriteTable(table, resultFilePath);
                }
                catch (Exception e) when (VolumeFiles.IsFileError(e))
                {
                    return (null);
                }
                // Only the three volumes are set here; the area slots at 24 to 40 are not written.
                VolumeDiffOutputData result = new VolumeDiffOutputData();
                double* o = (double*)result.GetNativePtr().ToPointer();
                o[0] = table.Topsoil();
                o[1] = table.Cut();
                o[2] = table.Fill();
                return (result);
            }
        }

        // Cut and fill areas between two sections (offset, height pairs) over the offsets both cover, and the width where
        // they differ.
        static void Areas(double[] section1, double[] section2, out double cut, out double fill, out double width)
        {
            // A section with fewer than two points gives zero cut, fill and width.
            cut = fill = width = 0;
            if (section1.Length < 4 || section2.Length < 4)
                return;
            // Only the overlap [from, to] is compared, so Height is never asked outside either
            // section.
            double from = Math.Max(section1[0], section2[0]), to = Math.Min(section1[section1.Length - 2], section2[section2.Length - 2]);
            // The set sorts and drops duplicates. Between neighbouring offsets both sections are
            // straight, so their difference is linear.
            var offsets = new SortedSet<double> { from, to };
            for (int i = 0; i < section1.Length; i += 2) if (section1[i] > from && section1[i] < to) offsets.Add(section1[i]);
            for (int i = 0; i < section2.Length; i += 2) if (section2[i] > from && section2[i] < to) offsets.Add(section2[i]);
            double o0 = double.NaN, d0 = 0;
            foreach (double o1 in offsets)
            {
                // A negative d means section 2 lies below section 1, which Add counts as cut.
                double d1 = Height(section2, o1) - Height(section1, o1);
                // The first offset only opens the first strip.
                if (!double.IsNaN(o0) && o1 > o0)
                {
                    double w = o1 - o0;
                    // A strip counts towards the width when either end differs by more than 1e-12.
                    if (Math.Abs(d0) > 1e-12 || Math.Abs(d1) > 1e-12)
                        width += w;
                    if (d0 * d1 < 0)
                    {
                        // When the sign changes, the difference is zero at fraction t of the
                        // strip, giving two triangles. For example, d0 = -2, d1 = 1, w = 3 gives t
                        // = 2/3: a cut of 2 and a fill of 0.5.
                        double t = d0 / (d0 - d1);
                        Add(d0 * t * w / 2, ref cut, ref fill);
                        Add(d1 * (1 - t) * w / 2, ref cut, ref fill);
                    }
                    else
                        Add((d0 + d1) * w / 2, ref cut, ref fill);
                }
                o0 = o1;
                d0 = d1;
            }
        }

        static void Add(double area, ref double cut, ref double fill)
        {
            // A negative area adds its magnitude to cut; a zero or positive area goes to fill.
            if (area < 0) cut -= area;
            else fill += area;
        }

        // Height of a section at an offset it covers (linear between its points)
        static double Height(double[] section, double offset)
        {
            // i stops at the first point at or past offset, or at the last point. The strictly
            // growing offsets from ReadSections keep the divisor nonzero.
            int i = 2;
            while (i < section.Length - 2 && section[i] < offset) i += 2;
            double t = (offset - section[i - 2]) / (section[i] - section[i - 2]);
            return section[i - 1] + t * (section[i + 1] - section[i - 1]);
        }

        // The table of stations: a header line, then per station its station, areas and volumes from the previous station.
        static void WriteTable(VolumeDiffProfilesResult table, String path)
        {
            // Any existing file at path is overwritten.
            using (var writer = new StreamWriter(path))
            {
                writer.WriteLine("station cut_area fill_area topsoil_area cut fill topsoil");
                for (int i = 0; i < table.Size(); i++)
                    writer.WriteLine(String.Join(" ", new[] { table.PeakAt(i), table.CutArea(i), table.FillArea(i), table.TopsoilArea(i),
                        table.Cut(i), table.Fill(i), table.Topsoil(i) }.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
            }
        }
    }
}
