using System;
using System.Runtime.InteropServices;

// The release plumbing of the native half: buffers from new[], entries, shared node handles and strings.
// Every native block here comes from Marshal.AllocHGlobal.
internal static unsafe class Module1
{
	// delete[]: a buffer of the reader or writer.
	internal static void NativeDeleteArray(void* pointer)
	{
		Marshal.FreeHGlobal((IntPtr)pointer);
	}

	// An entry (owned buffer, length, capacity) takes over another's buffer; the other is left empty.
	internal static void MoveEntry(EntryHandle* target, EntryHandle* source)
	{
		// A self-move would release the buffer and then copy the now dangling entry back into
		// itself.
		if (target == source)
		{
			return;
		}
		ReleaseEntry(target);
		// All 24 bytes (buffer pointer, length, capacity) move together, so the target owns
		// exactly what the source owned.
		Buffer.MemoryCopy(source, target, 24, 24);
		Clear(source, 24);
	}

	// An entry gives back its buffer and is left empty.
	internal static void ReleaseEntry(EntryHandle* entry)
	{
		NativeDeleteArray(*(void**)entry);
		Clear(entry, 24);
	}

	// A node handle (object, reference count block) drops its reference; the last one frees the object.
	internal static void ReleaseNode(ReleaseBaseTwo* node)
	{
		// The second pointer slot holds the count. A null count means an empty handle, and nothing
		// is freed.
		int* count = ((int**)node)[1];
		if (count != null && --*count == 0)
		{
			NativeDeleteArray(((void**)node)[0]);
			NativeDeleteArray(count);
		}
		Clear(node, 16);
	}

	// std::string tidy: a heap buffer is given back (its first newSize characters kept inline), length newSize.
	internal static void TidyString(NodeHandle* text, bool built, ulong newSize)
	{
		Tidy((byte*)text, built, newSize, 1);
	}

	// std::wstring tidy, as above with two-byte characters.
	internal static void TidyString(NodeHandleTwo* text, bool built, ulong newSize)
	{
		Tidy((byte*)text, built, newSize, 2);
	}

	// Layout: 16 bytes inline buffer or heap pointer, length at 16, capacity at 24 (in characters).
	private static void Tidy(byte* text, bool built, ulong newSize, int charSize)
	{
		// Sixteen inline bytes hold 16 one-byte or 8 two-byte characters, so capacity resets to 15
		// or 7.
		ulong inline = (ulong)(16 / charSize);
		ulong* capacity = (ulong*)(text + 24);
		if (built && *capacity >= inline)
		{
			byte* heap = *(byte**)text;
			// This copies newSize characters inline, so newSize times charSize must fit in the 16
			// bytes.
			Buffer.MemoryCopy(heap, text, 16, (long)newSize * charSize);
			NativeDeleteArray(heap);
		}
		*capacity = inline - 1;
		*(ulong*)(text + 16) = newSize;
		// Writes the terminator directly after the kept characters.
		Clear(text + (long)newSize * charSize, charSize);
	}

	private static void Clear(void* block, int size)
	{
		for (int i = 0; i < size; i++)
		{
			((byte*)block)[i] = 0;
		}
	}
}
