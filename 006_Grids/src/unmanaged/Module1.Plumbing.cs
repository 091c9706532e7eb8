// Plain bodies for the C++ runtime plumbing that Module1.cs calls: STL vector and range helpers, module start-up state.
internal partial class Module1
{
	internal static int nx, domainCount;
	internal static bool initializedPerProcess, initializedNative, unloadFlag, initializedNativeFromCctor;
	internal static NativeStartupState nativeStartupState;
	internal static unsafe delegate*<void>* callbackTableBegin, callbackTableEnd;
	internal static ulong callbackTableSize;
	/// <summary>
	/// Holds the object last passed to SetThreadHandleTarget; GetThreadHandleTarget hands it back
	/// as it is, and ReleaseThreadHandleTarget sets it back to null.
	/// </summary>
	private static object threadLock;

	/// <summary>
	/// Asks for one block of count × size bytes, so 4 entries of 24 bytes request 96; the zeroed
	/// argument is not read here.
	/// </summary>
	internal static unsafe void* NativeNewArray(ulong count, ulong size, bool zeroed) { return NativeNew(count * size); }
	internal static unsafe void NativeDeleteArray(void* memory, ulong count, ulong size) { NativeDelete(memory, count * size); }

	// A vector of pointers: begin, end, capacity end.
	internal static unsafe void PushBack(ekq* list, NativeBlock24S* entry)
	{
		// The list is three 8-byte words: v[0] the first slot, v[1] one past the last filled slot,
		// v[2] one past the last allocated slot.
		long* v = (long*)list;
		// Both counts come from byte distances divided by 8: an end 16 bytes and a capacity end 32
		// bytes past the start give n 2 and capacity 4.
		long n = (v[1] - v[0]) / 8, capacity = (v[2] - v[0]) / 8;
		// Grows only when full, to 2 × capacity + 4 slots, so an empty list's capacity goes 0, 4,
		// 12, 28.
		if (n == capacity)
		{
			long* grown = (long*)NativeNew((ulong)(capacity * 2 + 4) * 8);
			for (long i = 0; i < n; i++) grown[i] = ((long*)v[0])[i];
			// An empty list has a null start and no block to free; otherwise the old block is
			// freed with its size in bytes.
			if (v[0] != 0) NativeDelete((void*)v[0], (ulong)capacity * 8);
			v[0] = (long)grown;
			v[2] = (long)(grown + capacity * 2 + 4);
		}
		((long*)v[0])[n] = (long)entry;
		v[1] = v[0] + (n + 1) * 8;
	}
	internal static unsafe void ClearList(ekq* list)
	{
		long* v = (long*)list;
		// Frees the whole allocated block, sized by the capacity end rather than the filled end.
		if (v[0] != 0) NativeDelete((void*)v[0], (ulong)(v[2] - v[0]));
		// With all three words zero the list reads as empty, and the next PushBack allocates a
		// fresh block.
		v[0] = v[1] = v[2] = 0;
	}
	internal static unsafe void AssignList(ekq* target, ekq* source)
	{
		// The target's old block is freed first, then the source's pointers are appended one at a
		// time, so 5 pointers leave a capacity of 12.
		ClearList(target);
		for (long* p = (long*)((long*)source)[0]; p < (long*)((long*)source)[1]; p++) PushBack(target, (NativeBlock24S*)*p);
	}
	internal static unsafe void AssignListAlias(ekq* target, ekq* source) { AssignList(target, source); }
	internal static unsafe void ClearList(eko* list) { ClearList((ekq*)list); }
	internal static unsafe void FillBlock(ekr* block, ulong count, int value) { }

	// Range copies: [first, last) to target, returning the end of the copy.
	private static unsafe byte* CopyRange(byte* first, byte* last, byte* target)
	{
		while (first < last) *target++ = *first++;
		// Returns one past the last byte written, so copying two 24-byte entries returns target +
		// 48.
		return target;
	}
	internal static unsafe NativeBlock24S* CopyEntries(NativeBlock8A first, NativeBlock8A last, NativeBlock24S* target, ekz* list) { return (NativeBlock24S*)CopyRange(*(byte**)&first, *(byte**)&last, (byte*)target); }
	internal static unsafe NativeBlock24S* CopyEntries(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list, ei1 tag, ei5 options) { return (NativeBlock24S*)CopyRange((byte*)first, (byte*)last, (byte*)target); }
	internal static unsafe NativeBlock24S* CopyEntriesAlias(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list, ei1 tag, ei5 options) { return CopyEntries(first, last, target, list, tag, options); }
	internal static unsafe NativeBlock24S* CopyEntriesSecond(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list, ei1 tag, ei5 options) { return CopyEntries(first, last, target, list, tag, options); }
	internal static unsafe NativeBlock32D.SequentialBlock32* CopyEntries(NativeBlock32D.SequentialBlock32* first, NativeBlock32D.SequentialBlock32* last, NativeBlock32D.SequentialBlock32* target, eky* list) { return (NativeBlock32D.SequentialBlock32*)CopyRange((byte*)first, (byte*)last, (byte*)target); }
	internal static unsafe void ForEachElement(void* array, ulong elementSize, ulong count, delegate*<void*, void> callback)
	{
		// Element i is passed at byte offset i × elementSize (0, 24, 48 for 24-byte elements); a
		// zero count makes no call.
		for (ulong i = 0; i < count; i++) callback((byte*)array + i * elementSize);
	}

	// Module start-up and unload state: one appdomain, nothing native to start.
	internal static void SetThreadHandleTarget(object lockObject) { threadLock = lockObject; }
	internal static object GetThreadHandleTarget() { return threadLock; }
	internal static void ReleaseThreadHandleTarget() { threadLock = null; }
	internal static void ReleaseAppDomainHandle() { }
	internal static unsafe void InitializeModule(LongBlock8B* handle) { }
	internal static void RunDomainExitCallbacks() { }
	internal static void RunExitCallbacks() { }
	internal static void UninitializeLastDomain() { }
	internal static bool HasNative() { return false; }
	internal static bool HasPerProcess() { return false; }
}
