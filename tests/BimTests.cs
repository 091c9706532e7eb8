/*
 * Builds native BIM property blocks by hand and writes typed values through the property wrappers.
 * It then checks how property sets and object property lists store, index, replace and remove
 * them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Wellemex.Wrappers.BIM;
using Xunit;

public class BimTests
{
	// A native property block (8208 bytes, zeroed) with its name, a C string, at the start.
	static IntPtr NewProperty(string name)
	{
		IntPtr block = Marshal.AllocHGlobal(8208);
		Marshal.Copy(new byte[8208], 0, block, 8208);
		// The block is zeroed, so the byte after the name ends the C string.
		Marshal.Copy(Encoding.ASCII.GetBytes(name), 0, block, name.Length);
		return block;
	}

	[Fact]
	public void ObjectPropertySetsAreAddedIndexedReplacedAndRemoved()
	{
		IntPtr height = NewProperty("Height"), material = NewProperty("Material");
		new BimPropertyReal(height).Value = 2.5;
		new BimPropertyString(material).Value = "Concrete";
		var wall = new BimPropertySet();
		wall.Add(new BimPropertyReal(height));
		wall.Add(new BimPropertyString(material));
		var empty = new BimPropertySet();
		var obj = new BimObjectProperties();
		obj.Add(wall);
		obj.Add(empty);
		wall.Dispose();
		empty.Dispose();
		// The sets and blocks are released before anything is read back, so the reads below depend
		// on the object list holding its own data.
		Marshal.FreeHGlobal(height);
		Marshal.FreeHGlobal(material);

		BimPropertySet first = obj[0];
		// Height was added first and Material second, yet index 0 holds Material: the newest entry
		// comes first.
		Assert.Equal("Material", first[0].Name);
		Assert.Equal(2.5, ((BimPropertyReal)first[1]).Value);
		first[1] = first[0];
		// Assigning into the set taken from obj[0] changes what obj[0] returns afterwards.
		Assert.Equal("Concrete", ((BimPropertyString)obj[0][1]).Value);
		first.Dispose();

		obj[1] = obj[0];
		// After entry 0 is copied into slot 1 and entry 0 is removed, one set is left, so index 1
		// is out of range.
		obj.Remove(0);
		Assert.Equal("Material", obj[0][1].Name);
		Assert.Throws<ArgumentOutOfRangeException>(() => obj[1]);
		obj.Dispose();
		// A second Dispose is tolerated.
		obj.Dispose();
	}

	[Fact]
	public void StoredPropertiesComeBackAsTheirTypedSubclass()
	{
		IntPtr block = NewProperty("Any");
		var set = new BimPropertySet();
		// One block is reused. Each wrapper stamps its own type and value before that property is
		// added to the set.
		new BimPropertyBoolean(block).Value = true;
		set.Add(new BimPropertyBoolean(block));
		new BimPropertyInteger(block).Value = 7;
		set.Add(new BimPropertyInteger(block));
		new BimPropertyDateTime(block).Value = "2026-12-10";
		set.Add(new BimPropertyDateTime(block));
		Marshal.FreeHGlobal(block);

		Assert.Equal("2026-12-10", Assert.IsType<BimPropertyDateTime>(set[0]).Value);
		Assert.Equal(7, Assert.IsType<BimPropertyInteger>(set[1]).ValueGeneric);
		Assert.True(Assert.IsType<BimPropertyBoolean>(set[2]).Value);
		// Reading the integer entry as a real throws, because the typed accessor checks the stored
		// type.
		Assert.Throws<InvalidCastException>(() => new BimPropertyReal(set[1].GetNativePtr()).Value);
		set.Dispose();
	}
}
