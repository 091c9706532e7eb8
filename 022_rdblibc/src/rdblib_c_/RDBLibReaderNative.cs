using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native half of RDBLibReader: the project's own reader class over the RIEGL RDB library (288 bytes)
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 288)] internal struct RDBLibReaderNative { private long _data; }
