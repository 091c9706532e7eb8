/*
 * Tests the internal profiler callbacks of the Module1 type by calling them through reflection.
 * The tests tell native model and sup files apart by extension, and read a vertex's coordinates
 * back from a GC handle stored in an unmanaged cell.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Wellemex.Wrappers.Profiles;
using Xunit;

public class ProfilesTests
{
	// Module1's callbacks are internal: the native profiler calls them, so the tests do through reflection.
	static readonly Type Module1 = typeof(ProfilerConfig).Assembly.GetType("Module1");
	/// <summary>
	/// Finds a static non-public method by name and invokes it with no instance, so each callback
	/// is tested as the native side would call it.
	/// </summary>
	static object Call(string name, params object[] args) { return Module1.GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args); }

	class Vertex : IFacedProfilableEntityVertex { public double X { get; set; } public double Y { get; set; } public double Z { get; set; } }

	[Fact]
	public void NativeModelAndSupPathsAreToldByExtension()
	{
		// The extension match ignores case and takes full paths, and a name with no extension
		// fails.
		Assert.True((bool)Call("IsNativeModuleExtension", "terrain.MDE"));
		Assert.True((bool)Call("IsNativeModuleExtension", @"c:\a\b.mll"));
		Assert.False((bool)Call("IsNativeModuleExtension", "terrain.mdx"));
		Assert.False((bool)Call("IsNativeModuleExtension", "terrain"));
		Assert.True((bool)Call("IsSupExtension", "model.Sup"));
		// Only the last extension counts, and null is answered false.
		Assert.False((bool)Call("IsSupExtension", "model.sup.txt"));
		Assert.False((bool)Call("IsSupExtension", (string)null));
	}

	[Fact]
	public unsafe void ProfilerReadsVertexCoordinatesThroughItsGcHandleCell()
	{
		var vertex = new Vertex { X = 1.5, Y = -2, Z = 30.25 };
		// Reflection returns the pointer result boxed, and Pointer.Unbox gives back the raw handle
		// value.
		IntPtr handle = (IntPtr)Pointer.Unbox(Call("AllocateGcHandle", vertex));
		Assert.Same(vertex, Call("GetProfileEntityVertex", handle));
		// The profiler reads through a cell that holds the handle, so 8 bytes are allocated for it
		// and the handle is written into them.
		IntPtr cell = Marshal.AllocHGlobal(8);
		Marshal.WriteIntPtr(cell, handle);
		double[] read = new double[4];
		for (ulong axis = 0; axis < 4; axis++) read[axis] = (double)Call("ReadNativeProfileCoordinate", cell, axis);
		// Axes 0 to 2 give X, Y and Z, and axis 3 reads 0.
		Assert.Equal(new[] { 1.5, -2, 30.25, 0 }, read);
		Marshal.FreeHGlobal(cell);
		// Freeing the handle releases the vertex for collection.
		Call("FreeGcHandle", handle);
	}
}
