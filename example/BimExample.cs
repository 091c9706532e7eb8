/*
 * Fills one native property block by hand, wraps it as an integer property and then as a string
 * property, and adds both to a set inside an object's property list. It then prints each
 * property's name, generic value and runtime type. The same block is reused, with each name
 * written at its start.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Wellemex.Wrappers.BIM;

// 010 Wellemex.Wrappers.BIM: an object's property set, built from a native property block
static class BimExample
{
	internal static void Run()
	{
		// AllocHGlobal does not clear memory, so the next line zeroes the whole block.
		IntPtr block = Marshal.AllocHGlobal(8208);
		Marshal.Copy(new byte[8208], 0, block, 8208);
		using (var set = new BimPropertySet())
		using (var obj = new BimObjectProperties())
		{
			// 11 bytes: the 10 letters plus the zero terminator.
			Marshal.Copy(Encoding.ASCII.GetBytes("FireRating\0"), 0, block, 11);
			new BimPropertyInteger(block).Value = 90;
			set.Add(new BimPropertyInteger(block));
			// Overwrites the start of the previous name; its terminator stops reading before the
			// leftover letters of "FireRating".
			Marshal.Copy(Encoding.ASCII.GetBytes("Label\0"), 0, block, 6);
			new BimPropertyString(block).Value = "EI 90";
			set.Add(new BimPropertyString(block));
			obj.Add(set);
			for (int i = 0; i < 2; i++)
				Console.WriteLine("BIM: set 0, property {0}: {1} = {2} ({3})", i, obj[0][i].Name, obj[0][i].ValueGeneric, obj[0][i].GetType().Name);
		}
		// Freed only after the using block has disposed the set and object built over it.
		Marshal.FreeHGlobal(block);
	}
}
