/*
 * Wraps a native point-cloud reader as a managed object. Open reserves native memory, builds the
 * reader in it, keeps the pointer in handle and opens the file. The other methods query that same
 * handle, so Open has to be called first. ReadPoints reads up to a requested number of points into
 * arrays the caller supplies, filling only the optional attributes the source reports.
 */
namespace RDBLib
{
    public class RDBLibReader
    {
        /// <summary>
        /// Native reader pointer shared by every method. It stays null until Open assigns it and is
        /// passed to each native call unchanged.
        /// </summary>
        private unsafe RDBLibReaderNative* handle;

        /// <summary>
        /// The single-byte bool marshalling matches the one-byte result of NativeMethods.Open that
        /// this method returns.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Open(string fichero)
        {
            RDBLibReaderNative* instance;
            RDBLibReaderNative* memory;
            bool opened = false;
            System.IntPtr path = default(System.IntPtr);
            try
            {
                // Copies the path into unmanaged ANSI memory so the native Open receives a
                // null-terminated sbyte pointer; the finally block frees it.
                path = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(fichero);
                // Reserves 288 bytes of native memory; the cleanup below passes the same size to
                // NativeDelete.
                memory = (RDBLibReaderNative*)NativeMethods.NativeNew(288uL);
                bool constructed = false;
                try
                {
                    // If the allocation returned null, Construct is skipped and instance becomes
                    // null, so a null handle reaches NativeMethods.Open.
                    if (memory != null)
                    {
                        instance = NativeMethods.Construct(memory);
                    }
                    else
                    {
                        instance = null;
                    }
                    // This flag is set only after construction returns, so it stays false only
                    // when Construct throws.
                    constructed = true;
                }
                finally
                {
                    // When Construct has thrown, the raw memory is returned here before the
                    // exception reaches the outer catch.
                    if (!constructed)
                    {
                        NativeMethods.NativeDelete(memory, 288uL);
                    }
                }
                handle = instance;
                opened = NativeMethods.Open(handle, (sbyte*)path.ToPointer());
            }
            catch (System.Exception)
            {
                opened = false;
            }
            finally
            {
                // Runs on every path; if StringToHGlobalAnsi threw, path is still the default zero
                // pointer.
                System.Runtime.InteropServices.Marshal.FreeHGlobal(path);
            }
            return opened;
        }

        public unsafe double[] BoundingBox()
        {
            // The order is fixed: min X, min Y, min Z, then max X, max Y, max Z.
            return new double[6]
            {
                NativeMethods.GetMinX(handle),
                NativeMethods.GetMinY(handle),
                NativeMethods.GetMinZ(handle),
                NativeMethods.GetMaxX(handle),
                NativeMethods.GetMaxY(handle),
                NativeMethods.GetMaxZ(handle)
            };
        }

        public unsafe long TotalPoints()
        {
            return NativeMethods.GetTotalPoints(handle);
        }

        public unsafe long PointsRead()
        {
            return NativeMethods.GetPointsRead(handle);
        }

        /// <summary>
        /// Returns the number of points read, which can be less than requested if NextPoint runs
        /// out. The caller must size coords for 3 values per point, colors for 3 per point when
        /// color is present, and the other arrays for 1 per point.
        /// </summary>
        public unsafe int ReadPoints(int numOfPointsToRead, ref double[] coords, ref bool hayColor, ref byte[] colors, ref bool hayIntensidad, ref double[] intensities, ref bool hayCategoria, ref byte[] categories, ref bool hayTimeStamp, ref double[] timestaps)
        {
            // The presence flags are read once per call; they decide both which getters run and
            // which arrays are written.
            hayColor = NativeMethods.HasColor(handle);
            hayIntensidad = NativeMethods.HasIntensity(handle);
            hayCategoria = NativeMethods.HasCategory(handle);
            hayTimeStamp = NativeMethods.HasTimeStamp(handle);
            int index = 0;
            int count = 0;
            // If BeginRead fails or there is no first point, nothing is written and the method
            // returns 0.
            if (NativeMethods.BeginRead(handle, numOfPointsToRead) && NativeMethods.NextPoint(handle))
            {
                // index begins at 1, so index-1, index and index+1 are the x, y, z slots. For the
                // third point, count is 2 and index is 7, so coords[6..8] are written.
                index = 1;
                do
                {
                    double x = NativeMethods.GetX(handle);
                    double y = NativeMethods.GetY(handle);
                    double z = NativeMethods.GetZ(handle);
                    // White (255) and zero are placeholders; every array write below is guarded by
                    // the same flag, so they are never stored.
                    byte red = byte.MaxValue;
                    byte green = byte.MaxValue;
                    byte blue = byte.MaxValue;
                    if (hayColor)
                    {
                        red = NativeMethods.GetRed(handle);
                        green = NativeMethods.GetGreen(handle);
                        blue = NativeMethods.GetBlue(handle);
                    }
                    double intensity = 0.0;
                    if (hayIntensidad)
                    {
                        intensity = NativeMethods.GetIntensity(handle);
                    }
                    byte category = 0;
                    if (hayCategoria)
                    {
                        category = NativeMethods.GetCategory(handle);
                    }
                    double timeStamp = 0.0;
                    if (hayTimeStamp)
                    {
                        timeStamp = NativeMethods.GetTimeStamp(handle);
                    }
                    if (hayColor)
                    {
                        colors[index - 1] = red;
                    }
                    coords[index - 1] = x;
                    if (hayColor)
                    {
                        colors[index] = green;
                    }
                    coords[index] = y;
                    if (hayColor)
                    {
                        colors[index + 1] = blue;
                    }
                    coords[index + 1] = z;
                    if (hayIntensidad)
                    {
                        // Per-point attributes use count as their index: one slot per point, not
                        // three.
                        intensities[count] = intensity;
                    }
                    if (hayCategoria)
                    {
                        categories[count] = category;
                    }
                    if (hayTimeStamp)
                    {
                        timestaps[count] = timeStamp;
                    }
                    count++;
                    // Moves to the first coordinate slot of the next point and keeps index equal
                    // to 3*count+1.
                    index += 3;
                }
                while (count < numOfPointsToRead && NativeMethods.NextPoint(handle));
            }
            return count;
        }
    }
}
