// Stand-in for the FARO LS SDK (COM library IQOPENLib, iQLibIf), a Windows-only product that can't be had here.
// Only the members FARO-Service calls. Scans are read from a PTX file (gridded scan text): per scan the column
// count, the row count, the scanner position, its three axes, a 4x4 matrix, then columns x rows lines
// "x y z intensity [r g b]", column after column. The licence text handed in is refused: no FARO key can be
// checked here, so load() fails unless a test's own call sets LicensedForTests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IQOPENLib
{
    public interface IiQLibIf
    {
        string License { get; set; }
        int scanReflectionMode { get; set; }
        int setAttribute(string name, string value);
        int load(string path);
        int getNumScans();
        int getScanLoadState(int scan);
        int loadScan(int scan);
        int unloadScan(int scan);
        int getScanNumCols(int scan);
        int getScanNumRows(int scan);
        int getScanPosition(int scan, out double x, out double y, out double z);
        int getScanOrientation(int scan, out double x, out double y, out double z, out double angle);
        int getXYZScanPoints2(int scan, int row, int col, int count, out Array xyz, out Array second);
    }

    public class iQLibIf : IiQLibIf
    {
        const int Ok = 0, Error = 1;

        class Scan
        {
            public int Cols, Rows;
            public double[] Position = new double[3];
            public double[,] Axes = new double[3, 3];   // fila i = eje i del escáner
            public double[] Xyz;
            public double[] Intensity;
            public byte[] Rgb;                          // null si el archivo no tiene color
            public bool Loaded, ColorLoaded;
        }

        readonly Dictionary<string, string> m_attributes = new Dictionary<string, string>();
        List<Scan> m_scans = new List<Scan>();

        /// <summary>Set only by a test's own call: marks the SDK licensed for that test.</summary>
        public static bool LicensedForTests { get; set; }

        public string License { get; set; }
        public int scanReflectionMode { get; set; }

        public int setAttribute(string name, string value)
        {
            m_attributes[name] = value;
            return Ok;
        }

        public int load(string path)
        {
            if (!LicenceAccepted() || !File.Exists(path))
                return Error;
            try
            {
                m_scans = ReadPtx(path);
            }
            catch (FormatException)
            {
                m_scans = new List<Scan>();
                return Error;
            }
            return m_scans.Count > 0 ? loadScan(0) : Error;
        }

        // The key of the licence text can't be checked against FARO: every text is refused.
        bool LicenceAccepted()
        {
            return LicensedForTests;
        }

        public int getNumScans() => m_scans.Count;

        public int getScanLoadState(int scan) => Valid(scan) && m_scans[scan].Loaded ? 1 : 0;

        public int loadScan(int scan)
        {
            if (!Valid(scan))
                return Error;
            string color;
            m_scans[scan].Loaded = true;
            m_scans[scan].ColorLoaded = m_attributes.TryGetValue("#app/ScanLoadColor", out color) && color == "1";
            return Ok;
        }

        public int unloadScan(int scan)
        {
            if (!Valid(scan))
                return Error;
            m_scans[scan].Loaded = false;
            return Ok;
        }

        public int getScanNumCols(int scan) => Valid(scan) ? m_scans[scan].Cols : 0;

        public int getScanNumRows(int scan) => Valid(scan) ? m_scans[scan].Rows : 0;

        public int getScanPosition(int scan, out double x, out double y, out double z)
        {
            x = y = z = 0.0;
            if (!Valid(scan))
                return Error;
            double[] p = m_scans[scan].Position;
            x = p[0]; y = p[1]; z = p[2];
            return Ok;
        }

        // Eje y ángulo de la rotación cuyas columnas son los ejes del escáner
        public int getScanOrientation(int scan, out double x, out double y, out double z, out double angle)
        {
            x = y = 0.0; z = 1.0; angle = 0.0;
            if (!Valid(scan))
                return Error;
            double[,] a = m_scans[scan].Axes;   // R[i, j] = a[j, i]
            double cos = Math.Max(-1.0, Math.Min(1.0, (a[0, 0] + a[1, 1] + a[2, 2] - 1.0) / 2.0));
            angle = Math.Acos(cos);
            double rx = a[1, 2] - a[2, 1], ry = a[2, 0] - a[0, 2], rz = a[0, 1] - a[1, 0];
            double n = Math.Sqrt(rx * rx + ry * ry + rz * rz);
            if (n > 1e-9)
            {
                x = rx / n; y = ry / n; z = rz / n;
            }
            else if (angle > 1.0)
            {
                // Giro de 180 grados: el eje sale de la diagonal de R + I
                x = Math.Sqrt(Math.Max(0.0, (a[0, 0] + 1.0) / 2.0));
                y = Math.Sqrt(Math.Max(0.0, (a[1, 1] + 1.0) / 2.0));
                z = Math.Sqrt(Math.Max(0.0, (a[2, 2] + 1.0) / 2.0));
                if (x > 1e-9) { y = Math.Sign(a[0, 1]) * y; z = Math.Sign(a[0, 2]) * z; }
                else if (y > 1e-9) z = Math.Sign(a[1, 2]) * z;
            }
            return Ok;
        }

        // count points of column col from row on: xyz as the file holds them; second is the intensity (mode 0)
        // or the colour packed as red, green, blue in bytes 0, 1, 2 (mode 2; grey from the intensity without colour)
        public int getXYZScanPoints2(int scan, int row, int col, int count, out Array xyz, out Array second)
        {
            xyz = null;
            second = null;
            if (!Valid(scan) || !m_scans[scan].Loaded || col < 0 || col >= m_scans[scan].Cols
                || row < 0 || count < 0 || row + count > m_scans[scan].Rows)
                return Error;

            Scan s = m_scans[scan];
            double[] points = new double[3 * count];
            double[] intensities = new double[count];
            int[] colors = new int[count];
            for (int i = 0; i < count; i++)
            {
                int k = col * s.Rows + row + i;
                Array.Copy(s.Xyz, 3 * k, points, 3 * i, 3);
                intensities[i] = s.Intensity[k];
                if (s.ColorLoaded && s.Rgb != null)
                    colors[i] = s.Rgb[3 * k] | s.Rgb[3 * k + 1] << 8 | s.Rgb[3 * k + 2] << 16;
                else
                {
                    int grey = (int)Math.Round(Math.Max(0.0, Math.Min(1.0, s.Intensity[k])) * 255.0);
                    colors[i] = grey | grey << 8 | grey << 16;
                }
            }
            xyz = points;
            second = scanReflectionMode == 2 ? (Array)colors : intensities;
            return Ok;
        }

        bool Valid(int scan) => scan >= 0 && scan < m_scans.Count;

        static List<Scan> ReadPtx(string path)
        {
            var scans = new List<Scan>();
            using (var reader = new StreamReader(path))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                        continue;
                    var s = new Scan { Cols = int.Parse(line.Trim()), Rows = int.Parse(Next(reader)) };
                    double[] v = Values(Next(reader), 3);
                    Array.Copy(v, s.Position, 3);
                    for (int i = 0; i < 3; i++)
                    {
                        v = Values(Next(reader), 3);
                        for (int j = 0; j < 3; j++)
                            s.Axes[i, j] = v[j];
                    }
                    for (int i = 0; i < 4; i++)
                        Next(reader);   // la matriz 4x4 repite ejes y posición

                    int n = s.Cols * s.Rows;
                    s.Xyz = new double[3 * n];
                    s.Intensity = new double[n];
                    for (int k = 0; k < n; k++)
                    {
                        string[] parts = Next(reader).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        v = Values(parts, 4);
                        Array.Copy(v, 0, s.Xyz, 3 * k, 3);
                        s.Intensity[k] = v[3];
                        if (parts.Length >= 7)
                        {
                            if (s.Rgb == null)
                                s.Rgb = new byte[3 * n];
                            for (int c = 0; c < 3; c++)
                                s.Rgb[3 * k + c] = byte.Parse(parts[4 + c], CultureInfo.InvariantCulture);
                        }
                    }
                    scans.Add(s);
                }
            }
            return scans;
        }

        static string Next(StreamReader reader)
        {
            string line = reader.ReadLine();
            if (line == null)
                throw new FormatException("PTX file ends inside a scan");
            return line.Trim();
        }

        static double[] Values(string line, int count)
        {
            return Values(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries), count);
        }

        static double[] Values(string[] parts, int count)
        {
            if (parts.Length < count)
                throw new FormatException("PTX line has fewer than " + count + " values");
            var values = new double[count];
            for (int i = 0; i < count; i++)
                values[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
            return values;
        }
    }
}
