using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0169

// libE57's e57::Reader and e57::Writer: each one shared pointer to its implementation.
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct mts { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct mtu { private long _data; }
