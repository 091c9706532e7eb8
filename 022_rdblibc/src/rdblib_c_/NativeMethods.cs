internal partial class NativeMethods
{
    /// <summary>
    /// Takes native memory, which RDBLibReader.Open gets from NativeNew, and returns the reader
    /// pointer that Open then stores as its handle. SuppressUnmanagedCodeSecurity skips the
    /// code-access-security stack walk on each call. PreserveSig returns the native result as-is
    /// instead of mapping it to an exception.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial RDBLibReaderNative* Construct(RDBLibReaderNative* reader);

    /// <summary>
    /// Takes a reader pointer and returns nothing, so a failure inside cannot be reported to the
    /// caller.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe void Destruct(RDBLibReaderNative* reader);

    /// <summary>
    /// path is a null-terminated ANSI byte string, as produced by Marshal.StringToHGlobalAnsi in
    /// RDBLibReader.Open. The U1 marshalling reads the result as one byte, with nonzero meaning
    /// true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool Open(RDBLibReaderNative* reader, sbyte* path);

    /// <summary>
    /// Takes only the reader pointer and returns nothing, so success or failure is not visible
    /// here.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static extern unsafe void Close(RDBLibReaderNative* reader);

    /// <summary>
    /// Returns a 64-bit count, which RDBLibReader.TotalPoints passes straight through.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial long GetTotalPoints(RDBLibReaderNative* reader);

    /// <summary>
    /// Returns a 64-bit count, which RDBLibReader.PointsRead passes straight through.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial long GetPointsRead(RDBLibReaderNative* reader);

    /// <summary>
    /// The six bound getters are called by RDBLibReader.BoundingBox in min X, Y, Z then max X, Y, Z
    /// order to fill a six-element array.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMinX(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMinY(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMinZ(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMaxX(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMaxY(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetMaxZ(RDBLibReaderNative* reader);

    /// <summary>
    /// Marshalled as a one-byte bool. ReadPoints reads this flag once per call and calls the color
    /// getters and writes the colors array only when it is true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool HasColor(RDBLibReaderNative* reader);

    /// <summary>
    /// ReadPoints calls GetIntensity and writes intensities only when this returns true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool HasIntensity(RDBLibReaderNative* reader);

    /// <summary>
    /// ReadPoints calls GetCategory and writes categories only when this returns true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool HasCategory(RDBLibReaderNative* reader);

    /// <summary>
    /// ReadPoints calls GetTimeStamp and writes the time-stamp array only when this returns true.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool HasTimeStamp(RDBLibReaderNative* reader);

    /// <summary>
    /// ReadPoints passes its requested point count here. A false result makes ReadPoints return 0
    /// without reading any point.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool BeginRead(RDBLibReaderNative* reader, int count);

    /// <summary>
    /// ReadPoints calls this once after BeginRead and again after each stored point. A true result
    /// means the getters below describe a new current point; false ends the loop.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe partial bool NextPoint(RDBLibReaderNative* reader);

    /// <summary>
    /// The coordinate getters return values for the point most recently reached by NextPoint.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetX(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetY(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetZ(RDBLibReaderNative* reader);

    /// <summary>
    /// The color channels are single bytes (0 to 255), stored in order red, green, blue per point.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial byte GetRed(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial byte GetGreen(RDBLibReaderNative* reader);

    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial byte GetBlue(RDBLibReaderNative* reader);

    /// <summary>
    /// Intensity is returned as a double, one value per point.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetIntensity(RDBLibReaderNative* reader);

    /// <summary>
    /// Category is a single byte per point.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial byte GetCategory(RDBLibReaderNative* reader);

    /// <summary>
    /// Time stamp is returned as a double, one value per point.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial double GetTimeStamp(RDBLibReaderNative* reader);

    /// <summary>
    /// Takes the pointer and its byte size. RDBLibReader.Open calls it with the same 288 bytes it
    /// requested from NativeNew when Construct throws.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial void NativeDelete(void* memory, ulong size);

    /// <summary>
    /// Returns raw native memory of the requested size. RDBLibReader.Open checks for null before
    /// constructing a reader in it.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal static unsafe partial void* NativeNew(ulong size);
}
