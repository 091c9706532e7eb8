using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 0169

// libE57's e57::Reader and e57::Writer: each one shared pointer to its implementation.
namespace e57
{
	/// <summary>
	/// 16 bytes are two pointers: the shared pointer's object and its control block.
	/// </summary>
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Reader { private long _data; }
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct Writer { private long _data; }
}
