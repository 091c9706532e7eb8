// Native types that ArcView2Grid.cs names and the part did not define: opaque shells (layouts in Module1.Natives.cs).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0169

[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct NativeHeader { private long _data; }
[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ImportSettingsNative { private long _data; }
