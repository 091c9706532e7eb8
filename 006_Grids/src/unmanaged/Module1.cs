internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the Interlocked.Exchange in OnUnloadEvent, so only the first unload event that
	/// finds it at 0 runs the domain exit work. ResetUnloadGuard puts it back to 0.
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can hold a pointer to it.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int unloadGuard;

	/// <summary>
	/// One of four esm slots held at fixed addresses. ResetPrimaryHandleSlot clears it to
	/// default(esm).
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static esm primaryHandleSlot;

	/// <summary>
	/// Cleared to default(esm) by ResetSecondaryHandleSlot.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static esm secondaryHandleSlot;

	/// <summary>
	/// OnUnloadEvent does nothing while this is 0, and it does not touch unloadGuard in that case
	/// either. ResetUnloadStage returns it to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int unloadStage;

	/// <summary>
	/// Cleared to false by ResetInitialized.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool isInitialized;

	/// <summary>
	/// Cleared to default(esm) by ResetTertiaryHandleSlot.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static esm tertiaryHandleSlot;

	/// <summary>
	/// Cleared to default(esm) by ResetQuaternaryHandleSlot.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static esm quaternaryHandleSlot;

	/// <summary>
	/// AllocateEncodedGetter sets this to the same encoded value as encodedGetterPointer, so the
	/// two start out equal. Like that field, it holds an encoded value and is not a usable address
	/// until it is decoded.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* getterFunctionPointer;

	/// <summary>
	/// When non-null, GetThreadHandleValue reads this as the raw value of a GCHandle.
	/// StoreThreadHandle zeroes it before it hands the lock object to SetThreadHandleTarget.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void* threadHandleStorage;

	/// <summary>
	/// Counts nested EnsureThreadHandle calls on the shared lock object. EnsureThreadHandle resets
	/// it to 0 when it creates a new object and then increments it. ReleaseLockDepth decrements it
	/// and releases the object only when it reaches exactly 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int lockDepth;

	/// <summary>
	/// Set to 32 beside the 256-byte block that AllocateEncodedGetter allocates. The code stores
	/// pointers as 8-byte longs, so 256 bytes hold 32 pointer slots.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static ulong encodedSlotSize;

	/// <summary>
	/// Holds the EncodePointer form of the block's address, not the address itself. It must go
	/// through DecodePointer in the same process before it is dereferenced or passed to
	/// Marshal.FreeHGlobal.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* encodedGetterPointer;

	/// <summary>
	/// Windows API that reverses EncodePointer for the same process. The ReliabilityContract
	/// declares that it will not corrupt state, so it may be called inside constrained execution
	/// regions.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Security.SecurityCritical]
	public static extern unsafe void* DecodePointer(void* pointer);

	/// <summary>
	/// Windows API that transforms a pointer with a per-process value, so a stored encoded pointer
	/// cannot be used directly. AllocateEncodedSlot and AllocateEncodedGetter store only its
	/// output.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	public static extern unsafe void* EncodePointer(void* pointer);

	/// <summary>
	/// Methods marked MethodImplOptions.Unmanaged have no managed body, and each call crosses into
	/// native code. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on
	/// every call, which these frequent grid calls would otherwise pay.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeRoutine();

	/// <summary>
	/// The returned int comes straight from native code, with no managed processing.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern int GetNativeStatus();

	/// <summary>
	/// Takes an untyped target plus an ely pointer. Both are passed through unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AttachNative(void* target, ely* data);

	/// <summary>
	/// Returns a native int for the untyped target.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int QueryNative(void* target);

	/// <summary>
	/// Passes value through unchanged to the native target.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetNativeValue(void* target, int value);

	/// <summary>
	/// Four-argument native call whose int result is returned to the caller unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InvokeNative(void* target, void* argument, int flags, void* context);

	/// <summary>
	/// Release forwards NativeBlock pointers here. Any handling of a null pointer is up to the
	/// native side.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeMemory(void* memory);

	/// <summary>
	/// PreserveSig passes the call through with its exact native signature. The size travels with
	/// the pointer, so the caller must pass the same size it allocated with.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void NativeDelete(void* memory, ulong size);

	/// <summary>
	/// Frees an array block with no size argument, unlike FreeSizedArrayMemory below.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeArrayMemory(void* memory);

	/// <summary>
	/// Copies an emd from source into target. Both must point at valid emd storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyEmd(emd* target, emd* source);

	/// <summary>
	/// Releases a native byte string. FreeString further down takes the same argument type.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseString(sbyte* text);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeCleanup();

	/// <summary>
	/// CopyFrom uses this to copy one NativeBlock over another before it returns the target.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CopyObject(void* target, void* source);

	/// <summary>
	/// Returns untyped native memory of the given size. PlaceAtAddress is the variant that returns
	/// caller-supplied storage instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void* NativeNew(ulong size);

	/// <summary>
	/// Compares two native objects and returns an int result.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CompareNative(void* first, void* second);

	/// <summary>
	/// Sized counterpart of FreeArrayMemory. The size must match the allocation it releases.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeSizedArrayMemory(void* memory, ulong size);

	/// <summary>
	/// Releases the contents of an emd in place.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseEmd(emd* target);

	/// <summary>
	/// The Construct overloads take the storage to build into as their first argument and return a
	/// pointer of the same type. Here a slope check is built with the calculation method chosen by
	/// the enum value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial SlopeCheckNative* Construct(SlopeCheckNative* check, SlopeCheckNative.NativeSlopeCalcMethod method);

	/// <summary>
	/// The window starts at cell (fromColumn, fromRow) and spans columns by rows. The mask is
	/// passed as a native byte string, and the conditions list is a NativeBlock24T of 24-byte
	/// entries, the same kind AppendConditionPointers fills.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeBlock24S* CreateConditionForWindow(elc* checker, BinaryGridNative* grid, uint fromColumn, uint fromRow, uint columns, uint rows, sbyte* mask, NativeBlock24T* conditions);

	/// <summary>
	/// Same as the window form, except that the area comes from a GridRegionNative that was built
	/// earlier.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeBlock24S* CreateConditionForRegion(elc* checker, BinaryGridNative* grid, GridRegionNative* region, NativeBlock24T* conditions);

	/// <summary>
	/// Form with no area restriction: only the checker, the grid and the conditions list are
	/// passed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe NativeBlock24S* CreateCondition(elc* checker, BinaryGridNative* grid, NativeBlock24T* conditions);

	/// <summary>
	/// Builds a cell iterator over the whole grid into the supplied storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial GridCellsIteratorNative* Construct(GridCellsIteratorNative* iterator, BinaryGridNative* grid);

	/// <summary>
	/// Like the cell iterator, but groupSize is passed so cells are visited in groups of that size.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial GroupedCellsIteratorNative* Construct(GroupedCellsIteratorNative* iterator, BinaryGridNative* grid, uint groupSize);

	/// <summary>
	/// Signed column, row, increment and triangle are passed as given. No range check is made on
	/// the managed side.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial NodeTriangleIteratorNative* Construct(NodeTriangleIteratorNative* iterator, BinaryGridNative* grid, int column, int row, int increment, int triangle);

	/// <summary>
	/// Overload with no grid, for building an empty iterator into the storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial NodeTriangleIteratorNative* Construct(NodeTriangleIteratorNative* iterator);

	/// <summary>
	/// The bool result is marshaled as one byte (U1) to match a one-byte native bool. The default
	/// four-byte Win32 BOOL marshaling would read three more bytes than the native side returns.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool IsValid(NodeTriangleIteratorNative* iterator);

	/// <summary>
	/// Same one-byte bool marshaling as IsValid.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool IsNull(NodeTriangleIteratorNative* iterator);

	/// <summary>
	/// Writes the point at index into the supplied Point3DNative. The bool reports whether the
	/// native side filled it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetNodeTrianglePointAt(NodeTriangleIteratorNative* iterator, Point3DNative* point, uint index);

	/// <summary>
	/// Writes the iterator's current point into the supplied storage and reports success as a
	/// one-byte bool.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetNodeTrianglePoint(NodeTriangleIteratorNative* iterator, Point3DNative* point);

	/// <summary>
	/// Returns a value through a double pointer and an item through an emn pointer. Both must point
	/// at writable storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetNodeTriangleValue(NodeTriangleIteratorNative* iterator, double* value, emn* item);

	/// <summary>
	/// Builds a grid-wide triangle iterator at the given resolution into the supplied storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial GridTriangleIteratorNative* Construct(GridTriangleIteratorNative* iterator, BinaryGridNative* grid, double resolution);

	/// <summary>
	/// Advances the grid iterator and builds the next node iterator in the supplied nodeIterator
	/// storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial NodeTriangleIteratorNative* Next(GridTriangleIteratorNative* iterator, NodeTriangleIteratorNative* nodeIterator);

	/// <summary>
	/// Returns a signed 64-bit size computed from the iterator.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial long SizeCalc(GridTriangleIteratorNative* iterator);

	/// <summary>
	/// Fills an emz block from the iterator. The caller supplies the storage.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FillGridTriangleData(GridTriangleIteratorNative* iterator, emz* data);

	/// <summary>
	/// Sets the three coordinates of a native point in place.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPoint3D(Point3DNative* point, double x, double y, double z);

	/// <summary>
	/// 2D counterpart of SetPoint3D.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPoint2D(Point2DNative* point, double x, double y);

	/// <summary>
	/// Builds a vertex iterator for the grid into caller storage. GetVertexPoint below reads from
	/// it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial IterGridVerticesNative* CreateIterGridVertices(IterGridVerticesNative* iterator, BinaryGridNative* grid);

	/// <summary>
	/// Writes the current vertex into point. The one-byte bool reports success.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetVertexPoint(IterGridVerticesNative* iterator, Point3DNative* point);

	/// <summary>
	/// Returns a raw int pointer owned by native code.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int* GetNativeIntPointer();

	/// <summary>
	/// Parameterless native call, like RunNativeRoutine and RunNativeCleanup.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeTerminator();

	/// <summary>
	/// vertices is an array of vertexCount pointers to points, not an array of points. Each entry
	/// must point at a valid Point2DNative.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe GridRegionNative* ConstructRegionFromPolygon(GridRegionNative* region, BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount);

	/// <summary>
	/// The window form takes a start cell, a size in columns and rows, and a mask, matching
	/// CreateConditionForWindow.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe GridRegionNative* ConstructRegionFromWindow(GridRegionNative* region, BinaryGridNative* grid, uint fromColumn, uint fromRow, uint columns, uint rows, sbyte* mask);

	/// <summary>
	/// Reads the value at a column and row of the region into *value. The bool reports whether a
	/// value was written.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetRegionValue(GridRegionNative* region, uint column, uint row, double* value);

	/// <summary>
	/// Region overload of SetHeight, addressed by column and row. The BinaryGridNative overload
	/// further down takes x and y as doubles.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool SetHeight(GridRegionNative* region, uint column, uint row, double value);

	/// <summary>
	/// Two overloads differ only in extent: this one takes the last coordinates lastX and lastY,
	/// the next one takes column and row counts. count is the final argument in both.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGrid(UndoableBinaryGridNative* target, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY, uint count);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGrid(UndoableBinaryGridNative* target, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows, uint count);

	/// <summary>
	/// Wraps an existing grid instead of creating one from coordinates.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGridFromAlreadyCreatedGrid(UndoableBinaryGridNative* target, BinaryGridNative* grid, uint count);

	/// <summary>
	/// Form with no geometry, taking only the storage and count.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial UndoableBinaryGridNative* create_purenativeUndoableBinaryGridWithoutCoordinates(UndoableBinaryGridNative* target, uint count);

	/// <summary>
	/// CanRedo, CanUndo, Redo and Undo all return one-byte bools.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool UndoableBinaryGridCanRedo(UndoableBinaryGridNative* target);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool UndoableBinaryGridCanUndo(UndoableBinaryGridNative* target);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool UndoableBinaryGridRedo(UndoableBinaryGridNative* target);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool UndoableBinaryGridUndo(UndoableBinaryGridNative* target);

	/// <summary>
	/// UndoAll and RedoAll return nothing, so they give no report of how many steps were applied.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void UndoableBinaryGridUndoAll(UndoableBinaryGridNative* target);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void UndoableBinaryGridRedoAll(UndoableBinaryGridNative* target);

	/// <summary>
	/// Frees a native byte string. It takes the same argument type as ReleaseString.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeString(sbyte* text);

	/// <summary>
	/// Three Construct overloads for a grid: this one takes an extent ending at lastX and lastY,
	/// the next one takes column and row counts, and the third takes no geometry.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial BinaryGridNative* Construct(BinaryGridNative* grid);

	/// <summary>
	/// Takes the same geometry as the count-based Construct, but works on an already constructed
	/// grid.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void Build(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows);

	/// <summary>
	/// Returns a one-byte bool from the native side.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool RoundOrigin(BinaryGridNative* grid);

	/// <summary>
	/// Resizes grid from source using new cell deltas deltaX and deltaY.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void Resize(BinaryGridNative* grid, BinaryGridNative* source, double deltaX, double deltaY);

	/// <summary>
	/// Two Merge overloads: this one merges other into grid, and the next writes the merge of gridA
	/// and gridB into grid. Both follow the given criteria.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool Merge(BinaryGridNative* grid, BinaryGridNative* other, BinaryGridNative.NativeMergeCriteria criteria);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool Merge(BinaryGridNative* grid, BinaryGridNative* gridA, BinaryGridNative* gridB, BinaryGridNative.NativeMergeCriteria criteria);

	/// <summary>
	/// The box is given by two emz corners. The clipped grid is written into result, which is
	/// passed separately from grid.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ClipGridToBoxInto(BinaryGridNative* grid, emz* lowerCorner, emz* upperCorner, BinaryGridNative* result);

	/// <summary>
	/// Polygon form: vertices is an array of vertexCount point pointers, as in
	/// ConstructRegionFromPolygon.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ClipGridToPolygonInto(BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount, BinaryGridNative* result);

	/// <summary>
	/// Takes a progress object along with the box corners. The bool result comes back as one byte.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool RemoveRegion(BinaryGridNative* grid, emz* lowerCorner, emz* upperCorner, ProgressNative* progress);

	/// <summary>
	/// Polygon counterpart of RemoveRegion, with the same progress argument.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool RemoveContour(BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount, ProgressNative* progress);

	/// <summary>
	/// Writes the column and row counts through the two pointers. Both must be writable.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridSize(BinaryGridNative* grid, uint* columns, uint* rows);

	/// <summary>
	/// The GetGridPair functions each return two doubles through output pointers, so the caller
	/// supplies storage for both.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridPairB(BinaryGridNative* grid, double* first, double* second);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridPairA(BinaryGridNative* grid, double* first, double* second);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridPairF(BinaryGridNative* grid, double* first, double* second);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridPairG(BinaryGridNative* grid, double* first, double* second);

	/// <summary>
	/// The path is passed as a native byte string. The format enum picks the file format on the
	/// native side.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationWithFormat(BinaryGridNative* grid, sbyte* path, BinaryGridNative.NativeFileFormat format);

	/// <summary>
	/// Path-only variant, with no format or option argument.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationB(BinaryGridNative* grid, sbyte* path);

	/// <summary>
	/// Takes an eaq option in addition to the path.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationWithOption(BinaryGridNative* grid, sbyte* path, eaq option);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationA(BinaryGridNative* grid, sbyte* path);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationI(BinaryGridNative* grid, sbyte* path);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GridFileOperationJ(BinaryGridNative* grid, sbyte* path);

	/// <summary>
	/// Both counts are signed 64-bit, so very large grids do not overflow a 32-bit result.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial long ValidCellsCount(BinaryGridNative* grid);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial long ValidHeightsCount(BinaryGridNative* grid);

	/// <summary>
	/// Area2D and Area3D return doubles straight from native code.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial double Area2D(BinaryGridNative* grid);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial double Area3D(BinaryGridNative* grid);

	/// <summary>
	/// Reads the value of cell (column, row) into *value. The bool reports whether a value was
	/// written.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellValue(BinaryGridNative* grid, uint column, uint row, double* value);

	/// <summary>
	/// Looks up the point (x, y) and returns both its value and the column and row of its cell
	/// through three output pointers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetValueAndCellAtPoint(BinaryGridNative* grid, double x, double y, double* value, uint* column, uint* row);

	/// <summary>
	/// Point lookup that returns only the value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetValueAtPointB(BinaryGridNative* grid, double x, double y, double* value);

	/// <summary>
	/// Second cell-value reader with the same signature as GetCellValue.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellValueL(BinaryGridNative* grid, uint column, uint row, double* value);

	/// <summary>
	/// This overload addresses the grid by world coordinates x and y, not by cell indices.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool SetHeight(BinaryGridNative* grid, double x, double y, double value);

	/// <summary>
	/// Another two-double output pair, like the GetGridPair functions above.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridPairH(BinaryGridNative* grid, double* first, double* second);

	/// <summary>
	/// Filters heights to the range from minHeight to maxHeight and returns a uint count from
	/// native code.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial uint FilterHeights(BinaryGridNative* grid, double minHeight, double maxHeight);

	/// <summary>
	/// Every height below threshold is handled with the given height argument.
	/// SetHeightsGreaterThan does the same for heights above it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void SetHeightsLessThan(BinaryGridNative* grid, double threshold, double height);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void SetHeightsGreaterThan(BinaryGridNative* grid, double threshold, double height);

	/// <summary>
	/// Takes a second grid, source, alongside the grid being changed.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void FillUndefinedHeights(BinaryGridNative* grid, BinaryGridNative* source);

	/// <summary>
	/// Returns a uint count from native code.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial uint RemoveIsolatedVertices(BinaryGridNative* grid);

	/// <summary>
	/// radius, threshold and iterations are passed through, and progress can be reported through
	/// the ProgressNative pointer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial uint RemovePeaks(BinaryGridNative* grid, uint radius, double threshold, uint iterations, ProgressNative* progress);

	/// <summary>
	/// Three uint parameters and a smoothing filter are passed along with a centre point and a
	/// progress context.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool SmoothGridAroundPoint(BinaryGridNative* grid, Point2DNative* point, uint first, uint second, uint third, BinaryGridNative.NativeSmoothFilter filter, ProgressNative* context);

	/// <summary>
	/// Whole-grid smoothing with a radius, an iteration count and a filter.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool Smooth(BinaryGridNative* grid, uint radius, uint iterations, BinaryGridNative.NativeSmoothFilter filter, ProgressNative* progress);

	/// <summary>
	/// Area form: the areas block and a point are passed along with two uint parameters.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool SmoothGridAreasAroundPoint(BinaryGridNative* grid, NativeBlock32D* areas, Point2DNative* point, uint first, uint second, BinaryGridNative.NativeSmoothFilter filter, ProgressNative* context);

	/// <summary>
	/// Area form without a point: one uint parameter and a filter.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool SmoothGridAreas(BinaryGridNative* grid, NativeBlock32D* areas, uint first, BinaryGridNative.NativeSmoothFilter filter, ProgressNative* context);

	/// <summary>
	/// Returns a uint count and reports progress through the pointer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial uint FillHoles(BinaryGridNative* grid, ProgressNative* progress);

	/// <summary>
	/// The contour is vertexCount point pointers. The operation enum and value are applied inside
	/// it.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool SetHeightsInContour(BinaryGridNative* grid, Point2DNative** vertices, uint vertexCount, BinaryGridNative.NativeContourOperation operation, double value);

	/// <summary>
	/// The trailing bool parameter is also marshaled as one byte (U1). Without that it would be
	/// marshaled as a four-byte value the native side does not expect.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ApplyOperationWithValueAndFlag(BinaryGridNative* grid, BinaryGridNative.b* operation, double value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Variant with a value but no flag.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ApplyOperationWithValue(BinaryGridNative* grid, BinaryGridNative.b* operation, double value);

	/// <summary>
	/// Variant with a flag but no value. The flag uses the same one-byte marshaling.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ApplyOperationWithFlag(BinaryGridNative* grid, BinaryGridNative.b* operation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag);

	/// <summary>
	/// Applies value to the grid's heights with progress reporting.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool OffsetHeights(BinaryGridNative* grid, double value, ProgressNative* progress);

	/// <summary>
	/// Takes a source grid, like FillUndefinedHeights.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void IncreaseContour(BinaryGridNative* grid, BinaryGridNative* source);

	/// <summary>
	/// Reads the value at world point (x, y) into *value.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetValueAtPoint(BinaryGridNative* grid, double x, double y, double* value);

	/// <summary>
	/// Fills a 3D point for cell (column, row). The bool reports success.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellPoint(BinaryGridNative* grid, Point3DNative* point, uint column, uint row);

	/// <summary>
	/// Fills a 3D point for world point (x, y).
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetPointAt(BinaryGridNative* grid, Point3DNative* point, double x, double y);

	/// <summary>
	/// Applies value to the heights in place. It returns nothing.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static unsafe partial void ScaleHeights(BinaryGridNative* grid, double value);

	/// <summary>
	/// Writes one double through the pointer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetGridNumber(BinaryGridNative* grid, double* value);

	/// <summary>
	/// Finds the cell containing (x, y) and returns its linear index as well as its column and row.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool FindCellIndexAtPoint(BinaryGridNative* grid, long* index, uint* column, uint* row, double x, double y);

	/// <summary>
	/// Same lookup as FindCellIndexAtPoint, without the linear index.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool FindCellAtPoint(BinaryGridNative* grid, uint* column, uint* row, double x, double y);

	/// <summary>
	/// Returns a cell's x and y through pointers. Unlike the corner functions below, it returns no
	/// success flag.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetCellLocation(BinaryGridNative* grid, uint column, uint row, double* x, double* y);

	/// <summary>
	/// The corner functions take their x and y outputs before column and row, the reverse of
	/// GetCellLocation's order.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellCornerB(BinaryGridNative* grid, double* x, double* y, uint column, uint row);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellCornerA(BinaryGridNative* grid, double* x, double* y, uint column, uint row);

	/// <summary>
	/// Returns all three coordinates of a cell through output pointers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool GetCellCoordinates(BinaryGridNative* grid, uint column, uint row, double* x, double* y, double* z);

	/// <summary>
	/// The ByBounds form sets the output resolution by cell width and height. WriteGridRangeByCells
	/// takes column and row counts over the same box instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool WriteGridRangeByBounds(BinaryGridNative* grid, double minX, double minY, double maxX, double maxY, double cellWidth, double cellHeight, sbyte* path, ProgressNative* context);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool WriteGridRangeByCells(BinaryGridNative* grid, double minX, double minY, double maxX, double maxY, uint columns, uint rows, sbyte* path, ProgressNative* context);

	/// <summary>
	/// Reading forms mirror the writing forms: the box is given with either a cell size or a column
	/// and row count, optionally with a file format. Each fills the grid that is passed in.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ReadGridByBoundsWithFormat(sbyte* path, BinaryGridNative.NativeFileFormat format, double minX, double minY, double maxX, double maxY, double cellWidth, double cellHeight, BinaryGridNative* grid, ProgressNative* context);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ReadGridByCellsWithFormat(sbyte* path, BinaryGridNative.NativeFileFormat format, double minX, double minY, double maxX, double maxY, uint columns, uint rows, BinaryGridNative* grid, ProgressNative* context);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ReadGridByCells(sbyte* path, double minX, double minY, double maxX, double maxY, uint columns, uint rows, BinaryGridNative* grid, ProgressNative* context);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern unsafe bool ReadGridByBounds(sbyte* path, double minX, double minY, double maxX, double maxY, double cellWidth, double cellHeight, BinaryGridNative* grid, ProgressNative* context);

	/// <summary>
	/// Resamples grid into result with an extent ending at lastX and lastY. ResampleDims takes
	/// column and row counts instead.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool ResampleEndXY(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, double lastX, double lastY, BinaryGridNative* result, ProgressNative* progress);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe partial bool ResampleDims(BinaryGridNative* grid, double originX, double originY, double deltaX, double deltaY, uint columns, uint rows, BinaryGridNative* result, ProgressNative* progress);

	/// <summary>
	/// Four eop functions: construct a list in caller storage, release it, count its items, and get
	/// an item pointer by index.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe eop* ConstructEop(eop* list);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ReleaseEop(eop* list);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetEopCount(eop* list);

	/// <summary>
	/// Returns a pointer to the item at index. The index should be below GetEopCount.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe emn* GetEopItem(eop* list, uint index);

	/// <summary>
	/// CopyBytesOrSelf calls this only for non-zero counts. The return value is passed back to that
	/// method's caller.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* CopyMemory(void* destination, void* source, ulong count);

	/// <summary>
	/// Returns an untyped native context pointer.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetNativeContext();

	/// <summary>
	/// FinalizeUnload calls this only when initializedNativeFromCctor is set.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeShutdown();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeWithCode(uint code);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeTeardown();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeSetup();

	/// <summary>
	/// Passes a LongBlock16D pointer and returns the native int result.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RunNativeWithBlock(LongBlock16D* block);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static extern void RunNativeEntry();

	/// <summary>
	/// Gives the block to FreeMemory without any check of its own.
	/// </summary>
	internal static unsafe void Release(NativeBlock* block)
	{
		FreeMemory(block);
	}

	/// <summary>
	/// Copies source over target with CopyObject and then returns target, so the call can be used
	/// like an assignment whose result is the left side.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeBlock* CopyFrom(NativeBlock* target, NativeBlock* source)
	{
		CopyObject(target, source);
		return target;
	}

	/// <summary>
	/// No memory is allocated and size is ignored. The storage the caller passes in is returned, so
	/// the object is built wherever the caller already reserved space.
	/// </summary>
	internal static unsafe void* PlaceAtAddress(ulong size, void* address)
	{
		return address;
	}

	/// <summary>
	/// The body is empty, so calling it has no effect on block.
	/// </summary>
	internal static unsafe void NoOpEj0(ej0* block)
	{
	}

	/// <summary>
	/// The body is empty. Neither pointer is read or written.
	/// </summary>
	internal static unsafe void NoOpEj1(ej1* block, void* other)
	{
	}

	/// <summary>
	/// Writes eight zero bytes at block and returns it. other is never read, so the result is a
	/// zeroed block whatever the source held.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeBlock8C* ResetEj2(NativeBlock8C* block, NativeBlock8C* other)
	{
		*(long*)block = 0L;
		return block;
	}

	/// <summary>
	/// Copies the first eight bytes of source into target only when source is non-null. With a null
	/// source, target keeps its old contents.
	/// </summary>
	internal static unsafe void CopyEj2IntoEj3(NativeBlock16A* target, NativeBlock8C* source)
	{
		if (source != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	/// <summary>
	/// Returns block unchanged. other is never read.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe ej4* IdentityEj4(ej4* block, ej4* other)
	{
		return block;
	}

	/// <summary>
	/// Treats the NativeBlock24T as an ekq list and empties it through ClearList.
	/// </summary>
	internal static unsafe void ReleaseEkf(NativeBlock24T* list)
	{
		ClearList((ekq*)list);
	}

	/// <summary>
	/// Bridges a native condition check to a managed callback: it turns the function pointer into a
	/// delegate, wraps the grid, calls the delegate, and copies its out value to *result.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CheckGridConditionValue(void* callback, BinaryGridNative* grid, uint column, uint row, double* result)
	{
		// A null callback returns false before *result is written, so the caller's value is left
		// unchanged.
		if (callback == null)
		{
			return false;
		}
		nint callbackPointer = new System.IntPtr(callback);
		// GetDelegateForFunctionPointer builds a managed delegate over the native address. The
		// pointer must match the GridCheckGetValueDelegate signature, or the call will pass
		// arguments wrongly.
		Wellemex.Wrappers.Grids.Conditionals.GridCheckGetValueDelegate getValue = (Wellemex.Wrappers.Grids.Conditionals.GridCheckGetValueDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(callbackPointer, typeof(Wellemex.Wrappers.Grids.Conditionals.GridCheckGetValueDelegate));
		nint gridPointer = new System.IntPtr((void*)grid);
		bool found = false;
		// A new BinaryGrid wrapper is created from the raw grid pointer on every call.
		Wellemex.Wrappers.Grids.BinaryGrid managedGrid = new Wellemex.Wrappers.Grids.BinaryGrid(gridPointer);
		double value;
		// column and row are passed through unchanged, so any range checks happen inside the
		// callback.
		found = getValue.Invoke(managedGrid, column, row, out value);
		*result = value;
		return found;
	}

	/// <summary>
	/// Empties the ekq list through ClearList.
	/// </summary>
	internal static unsafe void ReleaseEkq(ekq* list)
	{
		ClearList(list);
	}

	/// <summary>
	/// Frees count entries of 24 bytes each through NativeDeleteArray, and list is not used. For
	/// count 10, the released block covers 240 bytes.
	/// </summary>
	internal static unsafe void ReleaseEkzEntry(ekz* list, NativeBlock24S* entry, ulong count)
	{
		NativeDeleteArray((void*)entry, count, 24uL);
	}

	/// <summary>
	/// Reinterprets the start of the block as an array of entry pointers. Nothing is read here.
	/// </summary>
	internal static unsafe NativeBlock24S** GetEkeSlotsFromEk0(NativeBlock24K* block)
	{
		return (NativeBlock24S**)block;
	}

	/// <summary>
	/// Same cast as GetEkeSlotsFromEk0.
	/// </summary>
	internal static unsafe NativeBlock24S** GetEkeSlotsFromEk0Alias(NativeBlock24K* block)
	{
		return (NativeBlock24S**)block;
	}

	/// <summary>
	/// Pointer cast only. The address is returned unchanged under another type.
	/// </summary>
	internal static unsafe NativeBlock24L* GetEk1FromEk0(NativeBlock24K* block)
	{
		return (NativeBlock24L*)block;
	}

	/// <summary>
	/// Pointer cast only. The same address is returned as an ekz.
	/// </summary>
	internal static unsafe ekz* GetEkzFromEk0(NativeBlock24K* block)
	{
		return (ekz*)block;
	}

	/// <summary>
	/// Same cast as GetEkzFromEk0.
	/// </summary>
	internal static unsafe ekz* GetEkzFromEk0Alias(NativeBlock24K* block)
	{
		return (ekz*)block;
	}

	/// <summary>
	/// Empty body, so block is left as it is.
	/// </summary>
	internal static unsafe void DisposeEk0(NativeBlock24K* block)
	{
	}

	/// <summary>
	/// Empty body. None of the three pointers is used.
	/// </summary>
	internal static unsafe void LinkEkePair(ekq* list, NativeBlock24S* first, NativeBlock24S* second)
	{
	}

	/// <summary>
	/// Pointer cast of NativeBlock24N to NativeBlock24L, with the address unchanged.
	/// </summary>
	internal static unsafe NativeBlock24L* GetEk1FromEk4(NativeBlock24N* block)
	{
		return (NativeBlock24L*)block;
	}

	/// <summary>
	/// Pointer cast to ekz. GetEkzFromEk4 below does the same.
	/// </summary>
	internal static unsafe ekz* GetEkzFromEk4Alias(NativeBlock24N* block)
	{
		return (ekz*)block;
	}

	internal static unsafe ekz* GetEkzFromEk4(NativeBlock24N* block)
	{
		return (ekz*)block;
	}

	/// <summary>
	/// Stores the entry's address in the first eight bytes of block and returns block. tag is
	/// ignored.
	/// </summary>
	internal static unsafe NativeBlock8A* SetEawPointer(NativeBlock8A* block, NativeBlock24S* entry, ej0* tag)
	{
		*(long*)block = (long)entry;
		return block;
	}

	/// <summary>
	/// The name says it gets an entry, but it allocates count new 24-byte entries with
	/// NativeNewArray, passing true as the third argument. list is ignored.
	/// </summary>
	internal static unsafe NativeBlock24S* GetEkeAt(ekz* list, ulong count)
	{
		return (NativeBlock24S*)NativeNewArray(count, 24uL, true);
	}

	internal static unsafe NativeBlock24L* GetEk1FromEk0Second(NativeBlock24K* block)
	{
		return (NativeBlock24L*)block;
	}

	/// <summary>
	/// Returns a fixed upper bound on the element count. list is not read.
	/// </summary>
	internal static unsafe ulong GetEkqMaxLength(ekq* list)
	{
		return 768614336404564650uL;
	}

	/// <summary>
	/// Same release as ReleaseEkzEntry: count entries of 24 bytes through NativeDeleteArray.
	/// </summary>
	internal static unsafe void ReleaseEk5Entry(ek5* list, NativeBlock24S* entry, ulong count)
	{
		NativeDeleteArray((void*)entry, count, 24uL);
	}

	internal static unsafe NativeBlock24L* GetEk1FromEk4Alias(NativeBlock24N* block)
	{
		return (NativeBlock24L*)block;
	}

	/// <summary>
	/// Returns the same fixed bound as GetEkqMaxLength. list and tag are ignored.
	/// </summary>
	internal static unsafe ulong GetEkzLength(ekz* list, ei0 tag)
	{
		return 768614336404564650uL;
	}

	/// <summary>
	/// Allocates count 24-byte entries, just as GetEkeAt does.
	/// </summary>
	internal static unsafe NativeBlock24S* GetEkeFromEk5(ek5* list, ulong count)
	{
		return (NativeBlock24S*)NativeNewArray(count, 24uL, true);
	}

	/// <summary>
	/// Returns the same fixed bound for ek5 lists.
	/// </summary>
	internal static unsafe ulong GetEk5Length(ek5* list)
	{
		return 768614336404564650uL;
	}

	internal static unsafe ulong GetEk5LengthAlias(ek5* list)
	{
		return 768614336404564650uL;
	}

	/// <summary>
	/// Returns entry unchanged.
	/// </summary>
	internal static unsafe NativeBlock24S* IdentityEke(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Empty body. The range from first to last is not touched.
	/// </summary>
	internal static unsafe void ApplyEkzToEke(NativeBlock24S* first, NativeBlock24S* last, ekz* list)
	{
	}

	internal static unsafe NativeBlock24S* IdentityEke2(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Empty body. The options value is not read.
	/// </summary>
	internal static unsafe void ApplyEkzWithOptions(NativeBlock24S* first, NativeBlock24S* last, ekz* list, ei4 options)
	{
	}

	internal static unsafe NativeBlock24S* IdentityEke3(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Writes entry into the slot as an eight-byte value and returns the slot.
	/// </summary>
	internal static unsafe NativeBlock24S** StoreEkePointer(NativeBlock24S** slot, NativeBlock24S* entry)
	{
		*(long*)slot = (long)entry;
		return slot;
	}

	/// <summary>
	/// Assigns source to target through AssignListAlias and then returns target, so the call acts
	/// like an assignment operator.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeBlock24T* AssignEkf(NativeBlock24T* target, NativeBlock24T* source)
	{
		AssignListAlias((ekq*)target, (ekq*)source);
		return target;
	}

	/// <summary>
	/// Returns other and ignores list and tag, so the result is always the second argument.
	/// </summary>
	internal static unsafe ekz* SelectEkz(ekz* list, ekz* other, ei0 tag)
	{
		return other;
	}

	/// <summary>
	/// Copies the first eight bytes of list into result and returns result.
	/// </summary>
	internal static unsafe NativeBlock8A* ReadEawFromEkq(ekq* list, NativeBlock8A* result)
	{
		*(long*)result = *(long*)list;
		return result;
	}

	/// <summary>
	/// Returns list. other is not read.
	/// </summary>
	internal static unsafe ek5* IdentityEk5Pair(ek5* list, ek5* other)
	{
		return list;
	}

	/// <summary>
	/// Returns list without copying anything from other.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe ek5* AssignEk5(ek5* list, ek5* other)
	{
		return list;
	}

	/// <summary>
	/// Returns target unchanged. source is not read.
	/// </summary>
	internal static unsafe ei5* ConvertEi4ToEi5(ei5* target, ei4* source)
	{
		return target;
	}

	/// <summary>
	/// Copies the entries from first up to last into entry with the four-argument CopyEntries,
	/// treating list as an ekz, and returns what CopyEntries returns.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeFromEaw(ekq* list, NativeBlock8A first, NativeBlock8A last, NativeBlock24S* entry)
	{
		return CopyEntries(first, last, entry, (ekz*)list);
	}

	/// <summary>
	/// Returns list. Nothing is taken from other.
	/// </summary>
	internal static unsafe ekz* SetEkzFromEk5(ekz* list, ek5* other)
	{
		return list;
	}

	internal static unsafe ekz* IdentityEkz2(ekz* list)
	{
		return list;
	}

	internal static unsafe ek5* IdentityEk5(ek5* list)
	{
		return list;
	}

	internal static unsafe ekz* IdentityEkzPair(ekz* list, ekz* other)
	{
		return list;
	}

	/// <summary>
	/// Passes default ei1 and ei5 values, which carry no data and only select the six-argument
	/// CopyEntries overload.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeResult(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list)
	{
		return CopyEntries(first, last, target, list, default(ei1), default(ei5));
	}

	internal static unsafe ekz* IdentityEkz(ekz* list)
	{
		return list;
	}

	/// <summary>
	/// Reads the eight-byte value stored at block and returns it as an entry pointer.
	/// </summary>
	internal static unsafe NativeBlock24S* ReadEkeFromEaw(NativeBlock8A* block)
	{
		return (NativeBlock24S*)*(long*)block;
	}

	/// <summary>
	/// Returns target unchanged. first and second are not read.
	/// </summary>
	internal static unsafe ei2* InitializeEi2(ei2* target, NativeBlock24S** first, NativeBlock24S** second)
	{
		return target;
	}

	/// <summary>
	/// Reads the first four bytes of the entry as an int and converts it to eao.
	/// </summary>
	internal static unsafe eao GetEaoFromEke(NativeBlock24S* entry)
	{
		return (eao)(*(int*)entry);
	}

	/// <summary>
	/// Appends entry to the list through PushBack, treating the NativeBlock24T as an ekq.
	/// </summary>
	internal static unsafe void AppendEkeToEkf(NativeBlock24T* list, NativeBlock24S* entry)
	{
		PushBack((ekq*)list, entry);
	}

	/// <summary>
	/// A null sequence leaves the list unchanged. Otherwise each condition's native pointer is
	/// pushed in enumeration order.
	/// </summary>
	internal static unsafe void AppendConditionPointers(System.Collections.Generic.IEnumerable<Wellemex.Wrappers.Grids.Conditionals.GridCheckCondition> conditions, NativeBlock24T* list)
	{
		if (conditions != null)
		{
			System.Collections.Generic.IEnumerator<Wellemex.Wrappers.Grids.Conditionals.GridCheckCondition> enumerator = conditions.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					// The pointer from GetNativePtr is pushed without any check, so a zero pointer
					// becomes a null entry in the list.
					System.IntPtr nativePtr = enumerator.Current.GetNativePtr();
					NativeBlock24S* ptr = (NativeBlock24S*)nativePtr.ToPointer();
					PushBack((ekq*)list, ptr);
				}
			}
			finally
			{
				// Runs even when GetNativePtr or PushBack throws, so the enumerator is always
				// disposed before the exception leaves.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Empty body, like LinkEkePair.
	/// </summary>
	internal static unsafe void LinkEkePairAlias(ekq* list, NativeBlock24S* first, NativeBlock24S* second)
	{
	}

	internal static unsafe NativeBlock24S* IdentityEke4(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Same copy as ComputeEkeResultD, routed through CopyEntriesAlias after treating list as an
	/// ekz.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeInEkq(ekq* list, NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target)
	{
		return CopyEntriesAlias(first, last, target, (ekz*)list, default(ei1), default(ei5));
	}

	internal static unsafe ekz* IdentityEkz3(ekz* list)
	{
		return list;
	}

	internal static unsafe ek5* IdentityEk5Alias(ek5* list)
	{
		return list;
	}

	internal static unsafe ei2* InitializeEi2Alias(ei2* target, NativeBlock24S** first, NativeBlock24S** second)
	{
		return target;
	}

	internal static unsafe NativeBlock24S* IdentityEke5(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Passes default tag values to pick the six-argument CopyEntriesAlias overload.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeResultD(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list)
	{
		return CopyEntriesAlias(first, last, target, list, default(ei1), default(ei5));
	}

	/// <summary>
	/// Same call as ComputeEkeResultD.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeResultC(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list)
	{
		return CopyEntriesAlias(first, last, target, list, default(ei1), default(ei5));
	}

	internal static unsafe NativeBlock24S* IdentityEke6(NativeBlock24S* entry)
	{
		return entry;
	}

	internal static unsafe NativeBlock24S* IdentityEke7(NativeBlock24S* entry)
	{
		return entry;
	}

	/// <summary>
	/// Turns the native callback into a GridEditionDelegate and calls it synchronously with the
	/// edited rectangle. grid is not used, and callback is not checked for null before conversion.
	/// </summary>
	internal static unsafe void RaiseGridEditionEvent(BinaryGridNative* grid, uint fromX, uint fromY, uint width, uint height, void* callback)
	{
		nint callbackPointer = new System.IntPtr(callback);
		Wellemex.Wrappers.Grids.GridEditionDelegate handler = (Wellemex.Wrappers.Grids.GridEditionDelegate)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(callbackPointer, typeof(Wellemex.Wrappers.Grids.GridEditionDelegate));
		Wellemex.Wrappers.Grids.GridEditionEventArgs args = new Wellemex.Wrappers.Grids.GridEditionEventArgs();
		// The four fields are copied unchanged from the arguments, so the handler receives the
		// same start and size the native side reported.
		args.FromX = fromX;
		args.FromY = fromY;
		args.Width = width;
		args.Height = height;
		handler.Invoke(args);
	}

	/// <summary>
	/// Empty body. Neither pointer is used.
	/// </summary>
	internal static unsafe void NoOpPointerPair(void* first, void* second)
	{
	}

	/// <summary>
	/// Copies count bytes from source to destination and returns the destination pointer.
	/// </summary>
	internal static unsafe sbyte* CopyBytesOrSelf(sbyte* destination, sbyte* source, ulong count)
	{
		sbyte* result;
		// With a count of 0, CopyMemory is skipped and destination is returned as is, so source is
		// never touched. For example, count 0 with a null source returns destination safely.
		if (count == 0L)
		{
			result = destination;
		}
		else
		{
			// For count 4, four bytes are copied and CopyMemory's return value is passed back.
			result = (sbyte*)CopyMemory(destination, source, count);
		}
		return result;
	}

	/// <summary>
	/// Copies exactly one byte from source to destination.
	/// </summary>
	internal static unsafe void CopySingleByte(sbyte* destination, sbyte* source)
	{
		*destination = *source;
	}

	/// <summary>
	/// Assigns source to target unless both point at the same list, so a self-assignment returns
	/// target without calling AssignList.
	/// </summary>
	internal static unsafe NativeBlock24T* CopyListIfDifferent(NativeBlock24T* target, NativeBlock24T* source)
	{
		if (target != source)
		{
			AssignList((ekq*)target, (ekq*)source);
		}
		return target;
	}

	/// <summary>
	/// Returns true for any input, including null or an empty array.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool AlwaysValid(double[] values)
	{
		return true;
	}

	/// <summary>
	/// Compares the eight-byte values stored at the two addresses, not the addresses themselves.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ArePointersDifferent(NativeBlock8B* first, NativeBlock8B* second)
	{
		return *(long*)first != *(long*)second;
	}

	/// <summary>
	/// Moves the stored pointer forward by one 32-byte entry in place. For example, a stored 0x1000
	/// becomes 0x1020.
	/// </summary>
	internal static unsafe ekn* AdvanceKnPointer(ekn* cursor)
	{
		*(long*)cursor += 32L;
		return cursor;
	}

	/// <summary>
	/// Reads the eight-byte value at cursor and returns it as an entry pointer.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* ReadKnPointer(ekn* cursor)
	{
		return (NativeBlock32D.SequentialBlock32*)*(long*)cursor;
	}

	/// <summary>
	/// Copies the first eight bytes of list into cursor, so the cursor starts at the list's first
	/// stored pointer.
	/// </summary>
	internal static unsafe ekn* CopyKoToKn(eko* list, ekn* cursor)
	{
		*(long*)cursor = *(long*)list;
		return cursor;
	}

	/// <summary>
	/// Empties the eko list through ClearList.
	/// </summary>
	internal static unsafe void ReleaseKo(eko* list)
	{
		ClearList(list);
	}

	/// <summary>
	/// Fills count units of the block with 0 through FillBlock.
	/// </summary>
	internal static unsafe void InitializeKr(ekr* block, ulong count)
	{
		FillBlock(block, count, 0);
	}

	/// <summary>
	/// Empty body, like DisposeEk8 and DisposeEk6.
	/// </summary>
	internal static unsafe void DisposeEk2(NativeBlock32A* block)
	{
	}

	internal static unsafe void DisposeEk8(NativeBlock32C* block)
	{
	}

	internal static unsafe void DisposeEk6(NativeBlock32B* block)
	{
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	/// <summary>
	/// True when both locations store the same eight-byte value. It is the inverse of
	/// ArePointersDifferent.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ArePointersEqual(NativeBlock8B* first, NativeBlock8B* second)
	{
		return *(long*)first == *(long*)second;
	}

	/// <summary>
	/// Same in-place step as AdvanceKnPointer: the stored value grows by 32.
	/// </summary>
	internal static unsafe NativeBlock8B* AdvancePointerBy32(NativeBlock8B* cursor)
	{
		*(long*)cursor += 32L;
		return cursor;
	}

	/// <summary>
	/// Same read as ReadKnPointer.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* ReadKnPointerAlias(ekn* cursor)
	{
		return (NativeBlock32D.SequentialBlock32*)*(long*)cursor;
	}

	/// <summary>
	/// Stores entry at cursor and returns cursor. tag is ignored.
	/// </summary>
	internal static unsafe ekn* SetKnPointer(ekn* cursor, NativeBlock32D.SequentialBlock32* entry, ej0* tag)
	{
		*(long*)cursor = (long)entry;
		return cursor;
	}

	/// <summary>
	/// Reinterprets the block as an array of 32-byte-entry pointers, with no read.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32** GetEkhPointers(ekw* block)
	{
		return (NativeBlock32D.SequentialBlock32**)block;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32** GetEkhPointersAlias(ekw* block)
	{
		return (NativeBlock32D.SequentialBlock32**)block;
	}

	/// <summary>
	/// Pointer cast to ekx. The address is unchanged.
	/// </summary>
	internal static unsafe ekx* GetEkxFromEkw(ekw* block)
	{
		return (ekx*)block;
	}

	/// <summary>
	/// Pointer cast to eky. The address is unchanged.
	/// </summary>
	internal static unsafe eky* GetEkyFromEkw(ekw* block)
	{
		return (eky*)block;
	}

	/// <summary>
	/// Empty body, so block keeps its contents.
	/// </summary>
	internal static unsafe void ResetEkw(ekw* block)
	{
	}

	/// <summary>
	/// Empty body. first and last are not stored.
	/// </summary>
	internal static unsafe void SetEkoEntries(eko* list, NativeBlock32D.SequentialBlock32* first, NativeBlock32D.SequentialBlock32* last)
	{
	}

	/// <summary>
	/// Empty body.
	/// </summary>
	internal static unsafe void NoOpEk0Ekz(NativeBlock24K* block, ekz* list)
	{
	}

	internal static unsafe void NoOpEk6a(NativeBlock32B.ExplicitBlock16* block)
	{
	}

	/// <summary>
	/// Returns other and ignores text and tag. SelectEpu below returns its first argument instead.
	/// </summary>
	internal static unsafe epm* SelectEpm(epm* text, epm* other, ei0 tag)
	{
		return other;
	}

	/// <summary>
	/// Pointer cast of NativeBlock32A to epm.
	/// </summary>
	internal static unsafe epm* GetEpmFromEk2(NativeBlock32A* block)
	{
		return (epm*)block;
	}

	internal static unsafe epm* GetEpmFromEk2Alt(NativeBlock32A* block)
	{
		return (epm*)block;
	}

	internal static unsafe ekx* GetEkxFromEk3(NativeBlock24M* block)
	{
		return (ekx*)block;
	}

	internal static unsafe eky* GetEkyFromEk3(NativeBlock24M* block)
	{
		return (eky*)block;
	}

	internal static unsafe void NoOpEazPair(NativeBlock8B* first, NativeBlock8B* second)
	{
	}

	/// <summary>
	/// Reads the eight-byte value at cursor as an entry pointer.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* ReadEazPointer(NativeBlock8B* cursor)
	{
		return (NativeBlock32D.SequentialBlock32*)*(long*)cursor;
	}

	/// <summary>
	/// Stores entry at cursor and returns cursor. tag is ignored.
	/// </summary>
	internal static unsafe NativeBlock8B* SetEazPointer(NativeBlock8B* cursor, NativeBlock32D.SequentialBlock32* entry, ej0* tag)
	{
		*(long*)cursor = (long)entry;
		return cursor;
	}

	/// <summary>
	/// Frees count entries of 32 bytes each. For count 3, that is 96 bytes through
	/// NativeDeleteArray.
	/// </summary>
	internal static unsafe void ReleaseEkyEntry(eky* list, NativeBlock32D.SequentialBlock32* entry, ulong count)
	{
		NativeDeleteArray((void*)entry, count, 32uL);
	}

	internal static unsafe ekx* GetEkxFromEkwAlias(ekw* block)
	{
		return (ekx*)block;
	}

	/// <summary>
	/// Returns a fixed upper bound for 32-byte entry lists. list is not read.
	/// </summary>
	internal static unsafe ulong GetEkoMaxLength(eko* list)
	{
		return 576460752303423487uL;
	}

	internal static unsafe epm* GetEpmFromEk8(NativeBlock32C* block)
	{
		return (epm*)block;
	}

	internal static unsafe epm* GetEpmAliasFromEk8(NativeBlock32C* block)
	{
		return (epm*)block;
	}

	/// <summary>
	/// Returns text, the first argument. other is ignored.
	/// </summary>
	internal static unsafe epu* SelectEpu(epu* text, epu* other)
	{
		return text;
	}

	/// <summary>
	/// Element size 1 means count is a plain byte count for NativeDeleteArray.
	/// </summary>
	internal static unsafe void ReleaseEpmBuffer(epm* text, sbyte* buffer, ulong count)
	{
		NativeDeleteArray((void*)buffer, count, 1uL);
	}

	/// <summary>
	/// Casts NativeBlock32A to the ExplicitBlock16 nested in NativeBlock32B, with the address
	/// unchanged.
	/// </summary>
	internal static unsafe NativeBlock32B.ExplicitBlock16* GetEk6aFromEk2(NativeBlock32A* block)
	{
		return (NativeBlock32B.ExplicitBlock16*)block;
	}

	internal static unsafe NativeBlock32B* GetEk6FromEk2(NativeBlock32A* block)
	{
		return (NativeBlock32B*)block;
	}

	internal static unsafe NativeBlock32B* GetEk6Alias(NativeBlock32A* block)
	{
		return (NativeBlock32B*)block;
	}

	internal static unsafe ekx* GetEkxFromEk3Alias(NativeBlock24M* block)
	{
		return (ekx*)block;
	}

	/// <summary>
	/// Returns the same fixed bound as GetEkoMaxLength. list and tag are ignored.
	/// </summary>
	internal static unsafe ulong GetEkyLength(eky* list, ei0 tag)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Allocates count 32-byte entries, passing true as NativeNewArray's third argument.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* GetEkyEntry(eky* list, ulong count)
	{
		return (NativeBlock32D.SequentialBlock32*)NativeNewArray(count, 32uL, true);
	}

	internal static unsafe eky* GetEkyFromEkwAlias(ekw* block)
	{
		return (eky*)block;
	}

	/// <summary>
	/// Same release as ReleaseEkyEntry: count entries of 32 bytes.
	/// </summary>
	internal static unsafe void ReleaseEk7Entry(ek7* list, NativeBlock32D.SequentialBlock32* entry, ulong count)
	{
		NativeDeleteArray((void*)entry, count, 32uL);
	}

	internal static unsafe NativeBlock32B* GetEk6FromEk8(NativeBlock32C* block)
	{
		return (NativeBlock32B*)block;
	}

	internal static unsafe NativeBlock32B* GetEk6AliasFromEk8(NativeBlock32C* block)
	{
		return (NativeBlock32B*)block;
	}

	/// <summary>
	/// Returns one less than ulong.MaxValue whatever the block holds.
	/// </summary>
	internal static unsafe ulong GetEkrMaxLength(ekr* block)
	{
		return 18446744073709551614uL;
	}

	/// <summary>
	/// Returns text without reading other.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe epv* CombineEpv(epv* text, epv* other)
	{
		return text;
	}

	/// <summary>
	/// Byte-sized release, like ReleaseEpmBuffer: count is a byte count.
	/// </summary>
	internal static unsafe void ReleaseEpuBuffer(epu* text, sbyte* buffer, ulong count)
	{
		NativeDeleteArray((void*)buffer, count, 1uL);
	}

	/// <summary>
	/// Returns text. other is not read.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe epu* CombineEpu(epu* text, epu* other)
	{
		return text;
	}

	internal static unsafe eky* GetEkyFromEk3Alias(NativeBlock24M* block)
	{
		return (eky*)block;
	}

	/// <summary>
	/// Same fixed bound as GetEkoMaxLength, for ek7 lists.
	/// </summary>
	internal static unsafe ulong GetEk7Length(ek7* list)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Allocates count 32-byte entries, just as GetEkyEntry does.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* GetEk7Entry(ek7* list, ulong count)
	{
		return (NativeBlock32D.SequentialBlock32*)NativeNewArray(count, 32uL, true);
	}

	/// <summary>
	/// Reports ulong.MaxValue whatever text and tag are.
	/// </summary>
	internal static unsafe ulong GetEpmLength(epm* text, ei0 tag)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// Allocates count single bytes. For count 16, a 16-byte buffer is returned.
	/// </summary>
	internal static unsafe sbyte* GetEpmBuffer(epm* text, ulong count)
	{
		return (sbyte*)NativeNewArray(count, 1uL, true);
	}

	internal static unsafe ulong GetEk7LengthAlias(ek7* list)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Returns ulong.MaxValue for any epu.
	/// </summary>
	internal static unsafe ulong GetEpuLength(epu* text)
	{
		return ulong.MaxValue;
	}

	/// <summary>
	/// Byte allocation like GetEpmBuffer.
	/// </summary>
	internal static unsafe sbyte* GetEpuBuffer(epu* text, ulong count)
	{
		return (sbyte*)NativeNewArray(count, 1uL, true);
	}

	internal static unsafe ulong GetEpuLengthAlias(epu* text)
	{
		return ulong.MaxValue;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry2(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry3(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	/// <summary>
	/// Always returns false. Neither list is read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReturnFalse(ekz* list, ekz* other)
	{
		return false;
	}

	/// <summary>
	/// Copies first to last into target through CopyEntriesSecond, with default tag values
	/// selecting its six-argument overload.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeInEkqAlias(ekq* list, NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target)
	{
		return CopyEntriesSecond(first, last, target, (ekz*)list, default(ei1), default(ei5));
	}

	internal static unsafe epm* IdentityEpm(epm* text)
	{
		return text;
	}

	internal static unsafe ekr* IdentityEkr(ekr* block)
	{
		return block;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry4(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	internal static unsafe void NoOpEkzPair(ekz* list, ekz* other)
	{
	}

	/// <summary>
	/// Returns text. Nothing is copied from other.
	/// </summary>
	internal static unsafe epm* AssignEpuToEpm(epm* text, epu* other)
	{
		return text;
	}

	internal static unsafe sbyte** IdentitySbytePtrPtr(sbyte** pointer)
	{
		return pointer;
	}

	/// <summary>
	/// Empty body. The pointer is not stored.
	/// </summary>
	internal static unsafe void SetEpmPointer(epm* text, sbyte** pointer)
	{
	}

	internal static unsafe sbyte* IdentitySbytePtr(sbyte* pointer)
	{
		return pointer;
	}

	/// <summary>
	/// Copies the eight bytes at source into target only when target is non-null. source is read
	/// without a check, so it must be valid whenever target is set.
	/// </summary>
	internal static unsafe void CopyEpmPointers(epm* text, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	/// <summary>
	/// Copies the 32-byte entries from first to last into target with the four-argument CopyEntries
	/// overload, treating list as an eky.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32* ComputeEkhInEko(eko* list, NativeBlock32D.SequentialBlock32* first, NativeBlock32D.SequentialBlock32* last, NativeBlock32D.SequentialBlock32* target)
	{
		return CopyEntries(first, last, target, (eky*)list);
	}

	internal static unsafe eky* IdentityEky(eky* list)
	{
		return list;
	}

	internal static unsafe epm* IdentityEpm2(epm* text)
	{
		return text;
	}

	internal static unsafe epu* IdentityEpu(epu* text)
	{
		return text;
	}

	internal static unsafe ek7* IdentityEk7(ek7* list)
	{
		return list;
	}

	internal static unsafe NativeBlock32B.ExplicitBlock16* IdentityEk6a(NativeBlock32B.ExplicitBlock16* block)
	{
		return block;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry5(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry6(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	/// <summary>
	/// Always returns true. Neither list is read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReturnTrue(ekz* list, ekz* other)
	{
		return true;
	}

	internal static unsafe ei2* InitializeEi2Second(ei2* target, NativeBlock24S** first, NativeBlock24S** second)
	{
		return target;
	}

	/// <summary>
	/// Same call shape as ComputeEkeInEkqAlias, with the list already typed as ekz.
	/// </summary>
	internal static unsafe NativeBlock24S* ComputeEkeResultB(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list)
	{
		return CopyEntriesSecond(first, last, target, list, default(ei1), default(ei5));
	}

	internal static unsafe epm* IdentityEpm3(epm* text)
	{
		return text;
	}

	/// <summary>
	/// Empty body. options is not read.
	/// </summary>
	internal static unsafe void ApplyEkzOptions(ekz* list, ekz* other, ei3 options)
	{
	}

	internal static unsafe epu* IdentityEpu2(epu* text)
	{
		return text;
	}

	/// <summary>
	/// Empty body, like SetEpmPointer.
	/// </summary>
	internal static unsafe void SetEpuPointer(epu* text, sbyte** pointer)
	{
	}

	internal static unsafe sbyte** IdentitySbytePtrPtr2(sbyte** pointer)
	{
		return pointer;
	}

	/// <summary>
	/// Same guarded copy as CopyEpmPointers: a null target skips the copy.
	/// </summary>
	internal static unsafe void CopyEpuPointers(epu* text, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	/// <summary>
	/// Returns text. other is not read.
	/// </summary>
	internal static unsafe epm* AssignEpm(epm* text, epm* other)
	{
		return text;
	}

	/// <summary>
	/// Always returns true for any pair of ek5 lists.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ReturnTrueEk5(ek5* list, ek5* other)
	{
		return true;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry7(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	internal static unsafe NativeBlock24S* ComputeEkeResultVm(NativeBlock24S* first, NativeBlock24S* last, NativeBlock24S* target, ekz* list)
	{
		return CopyEntriesSecond(first, last, target, list, default(ei1), default(ei5));
	}

	internal static unsafe void SetEpuPointerAlias(epu* text, sbyte** pointer)
	{
	}

	/// <summary>
	/// Same guarded copy as CopyEpuPointers.
	/// </summary>
	internal static unsafe void CopyEpuPointersAlias(epu* text, sbyte** target, sbyte** source)
	{
		if (target != null)
		{
			*(long*)target = *(long*)source;
		}
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry8(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	/// <summary>
	/// Writes entry into the slot as an eight-byte value and returns the slot.
	/// </summary>
	internal static unsafe NativeBlock32D.SequentialBlock32** StoreEkhPointer(NativeBlock32D.SequentialBlock32** slot, NativeBlock32D.SequentialBlock32* entry)
	{
		*(long*)slot = (long)entry;
		return slot;
	}

	internal static unsafe NativeBlock32D.SequentialBlock32* IdentityEkhEntry9(NativeBlock32D.SequentialBlock32* entry)
	{
		return entry;
	}

	/// <summary>
	/// Always throws. It pairs the load failure with the exception raised while cleaning up after
	/// it, so neither is lost; HandleUnloadFailure uses it that way.
	/// </summary>
	internal static void ThrowNestedLoadFailure(System.Exception primaryException, System.Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException(CrtImplementationDetails.ModuleLoadException.Nested, primaryException, nestedException);
	}

	/// <summary>
	/// Always throws a ModuleLoadException carrying only the message.
	/// </summary>
	internal static void ThrowModuleLoadFailure(string message)
	{
		throw new CrtImplementationDetails.ModuleLoadException(message);
	}

	/// <summary>
	/// Always throws, keeping innerException as the cause. LoadModuleSafely passes the message
	/// stored in its handle.
	/// </summary>
	internal static void ThrowModuleLoadFailureWithCause(string message, System.Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(message, innerException);
	}

	/// <summary>
	/// Adds the handler to DomainShutdownStack.Instance. RegisterUnloadEvents uses it for
	/// OnUnloadEvent.
	/// </summary>
	internal static void SubscribeUnloadHandler(System.EventHandler handler)
	{
		DomainShutdownStack.Instance.RegisterHandler(handler);
	}

	/// <summary>
	/// True only when nx is greater than 1.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsMultipleStage()
	{
		return nx > 1;
	}

	/// <summary>
	/// Boxes int.MaxValue and passes it to GC.KeepAlive, then returns 0. context is not used.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe int KeepAliveMarker(void* context)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True while per-process setup exists but has not run, or while native setup exists, has not
	/// run and nativeStartupState is still default. For example, with no per-process setup and
	/// native setup not yet done, it stays true until nativeStartupState leaves its default, and
	/// then becomes false even before initializedNative is set.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	[System.Security.SecuritySafeCritical]
	internal static bool NeedsInitialization()
	{
		return (HasPerProcess() && !initializedPerProcess) || (HasNative() && !initializedNative && nativeStartupState == default(NativeStartupState));
	}

	/// <summary>
	/// Reports the unloadFlag field unchanged.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsUnloadFlagSet()
	{
		return unloadFlag;
	}

	/// <summary>
	/// The reset methods below each return one static to its default. They do not touch each
	/// other's fields, so callers must reset every field they need.
	/// </summary>
	internal static void ResetUnloadStage()
	{
		unloadStage = 0;
	}

	internal static void ResetUnloadGuard()
	{
		unloadGuard = 0;
	}

	internal static void ResetInitialized()
	{
		isInitialized = false;
	}

	internal static void ResetTertiaryHandleSlot()
	{
		tertiaryHandleSlot = default(esm);
	}

	internal static void ResetPrimaryHandleSlot()
	{
		primaryHandleSlot = default(esm);
	}

	internal static void ResetQuaternaryHandleSlot()
	{
		quaternaryHandleSlot = default(esm);
	}

	internal static void ResetSecondaryHandleSlot()
	{
		secondaryHandleSlot = default(esm);
	}

	/// <summary>
	/// The message is stored in the handle before the risky step. Any code that reports a failure
	/// by reading the handle's target, as LoadModuleSafely's catch does, then names this step.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe void InitializeAppDomain(LongBlock8B* handle)
	{
		// Replaces any earlier message in the same handle, so only the latest step's message
		// survives.
		SetHandleTarget((LongBlock8C*)handle, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ReleaseAppDomainHandle();
	}

	/// <summary>
	/// Stores a step message first, for the same reason as InitializeAppDomain, and then registers
	/// OnUnloadEvent with the shutdown stack.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void RegisterUnloadEvents(LongBlock8B* handle)
	{
		SetHandleTarget((LongBlock8C*)handle, "The C++ module failed to load during registration for the unload events.\n");
		SubscribeUnloadHandler(new System.EventHandler(OnUnloadEvent));
	}

	/// <summary>
	/// Runs the per-domain exit callbacks. OnUnloadEvent and HandleUnloadFailure call it after
	/// decrementing domainCount.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static void RunDomainExit()
	{
		RunDomainExitCallbacks();
	}

	/// <summary>
	/// Exit callbacks run before any state is cleared, so they still see the module as initialized.
	/// context is unused, and the result is always 0.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe int FinalizeUnload(void* context)
	{
		RunExitCallbacks();
		initializedPerProcess = false;
		// Native shutdown runs only if native startup was done from the class constructor.
		// nativeStartupState is then reset, so NeedsInitialization can report native setup as
		// pending again.
		if (initializedNativeFromCctor)
		{
			RunNativeShutdown();
			nativeStartupState = default(NativeStartupState);
			initializedNativeFromCctor = false;
		}
		// Cleared on both paths, even when no native shutdown was run.
		initializedNative = false;
		return 0;
	}

	/// <summary>
	/// Handles the unload event registered through RegisterUnloadEvents. It runs the domain exit at
	/// most once and tears down shared state when the last domain leaves.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static void OnUnloadEvent(object sender, System.EventArgs e)
	{
		// The && means the guard is only swapped once unloadStage is non-zero, so events that
		// arrive earlier leave it at 0. After the first successful swap, later or concurrent
		// events skip the body.
		if (unloadStage != 0 && System.Threading.Interlocked.Exchange(ref unloadGuard, 1) == 0)
		{
			// Interlocked.Decrement returns the new count. For example, with two domains loaded
			// the first unload drops it from 2 to 1 and only runs the domain exit, and the second
			// drops it to 0 and also uninitializes.
			bool isLastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			RunDomainExit();
			if (isLastDomain)
			{
				UninitializeLastDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the domain count taken by LoadModuleSafely after a failed load. It uses the same
	/// decrement, exit and last-domain steps as OnUnloadEvent, without the unloadGuard check.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void HandleUnloadFailure(LongBlock8B* handle, System.Exception primaryException)
	{
		// If cleanup succeeds, the method returns normally and the caller throws its own load
		// failure. If cleanup throws, both exceptions are wrapped together instead.
		try
		{
			bool isLastDomain = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			RunDomainExit();
			if (isLastDomain)
			{
				UninitializeLastDomain();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedLoadFailure(primaryException, nestedException);
		}
	}

	/// <summary>
	/// Allocates a GCHandle into the block and returns the same block so the call can be chained.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe LongBlock8B* AllocateModuleHandle(LongBlock8B* handle)
	{
		AllocateHandle((LongBlock8C*)handle);
		return handle;
	}

	/// <summary>
	/// Frees the GCHandle stored in the block and zeroes it.
	/// </summary>
	[System.Security.SecurityCritical]
	internal static unsafe void ReleaseModuleHandle(LongBlock8B* handle)
	{
		FreeHandle((LongBlock8C*)handle);
	}

	/// <summary>
	/// Loads the module inside a constrained region, keeps domainCount balanced if anything fails,
	/// and rethrows every failure as a ModuleLoadException carrying the last step message stored in
	/// the handle.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void LoadModuleSafely(LongBlock8B* handle)
	{
		bool counted = false;
		// Prepares the catch and finally code ahead of time, so the cleanup path does not fail for
		// lack of resources while it handles an exception.
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// This message stays in place unless a later step such as InitializeAppDomain replaces
			// it. The catch below reports whichever message was stored last.
			SetHandleTarget((LongBlock8C*)handle, "The C++ module failed to load.\n");
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try with the work in finally is deliberate: finally blocks in a
			// constrained region are not cut short by a thread abort, so the increment and the
			// counted flag are set together or not at all.
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref domainCount);
				counted = true;
			}
			// Any exception from here on reaches the catch with counted already true.
			InitializeModule(handle);
		}
		catch (System.Exception ex)
		{
			// Only undo the count if it was taken. Decrementing without the increment would
			// unbalance domainCount and could tear down shared state too early.
			if (counted)
			{
				HandleUnloadFailure(handle, ex);
			}
			// Always throws. The message is whatever step message the handle held when the failure
			// happened, and ex becomes the inner exception.
			ThrowModuleLoadFailureWithCause(GetHandleTarget((LongBlock8C*)handle), ex);
		}
	}

	/// <summary>
	/// Treats the first eight bytes at handle as a GCHandle value and returns its target as a
	/// string. A target that is not a string makes the cast throw InvalidCastException.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe string GetHandleTarget(LongBlock8C* handle)
	{
		// A zeroed handle, as FreeHandle leaves it, is rejected by the GCHandle conversion.
		// AllocateHandle must therefore run before any read or write of the target.
		nint handlePointer = new System.IntPtr(*(long*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		return (string)gcHandle.Target;
	}

	/// <summary>
	/// Replaces the handle's target with message and returns the handle. The handle must come from
	/// AllocateHandle and must not yet have been freed.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe LongBlock8C* SetHandleTarget(LongBlock8C* handle, string message)
	{
		nint handlePointer = new System.IntPtr(*(long*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		gcHandle.Target = message;
		return handle;
	}

	/// <summary>
	/// Frees the GCHandle and then zeroes the stored value, so a later Get or SetHandleTarget on
	/// this block fails instead of using a freed handle.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void FreeHandle(LongBlock8C* handle)
	{
		nint handlePointer = new System.IntPtr(*(long*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handlePointer;
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value in the first eight bytes of
	/// the block. SetHandleTarget fills the target later, and FreeHandle must eventually release
	/// it.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe LongBlock8C* AllocateHandle(LongBlock8C* handle)
	{
		System.IntPtr handlePointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(long*)handle = (long)handlePointer.ToPointer();
		return handle;
	}

	/// <summary>
	/// Calls callback for each of count elements of elementSize bytes starting at array. count is
	/// widened from int to ulong, so it must not be negative: -1 would become ulong.MaxValue.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void RunWithCallback(void* array, ulong elementSize, int count, delegate*<void*, void> callback)
	{
		ForEachElement(array, elementSize, (ulong)count, callback);
	}

	/// <summary>
	/// Returns the boxed GCHandle built from threadHandleStorage, not its target. It returns null
	/// when the storage is null.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe System.ValueType GetThreadHandleValue()
	{
		if (threadHandleStorage != null)
		{
			nint storagePointer = new System.IntPtr(threadHandleStorage);
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(storagePointer);
		}
		return null;
	}

	/// <summary>
	/// Zeroes the storage before SetThreadHandleTarget stores the lock object, so the old raw value
	/// is not read in between.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe void StoreThreadHandle(object lockObject)
	{
		threadHandleStorage = (void*)0;
		SetThreadHandleTarget(lockObject);
	}

	/// <summary>
	/// True when a lock object is currently set.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool HasThreadHandle()
	{
		return GetThreadHandleTarget() != null;
	}

	/// <summary>
	/// Reference-counts the shared lock object. The first caller creates it and sets the depth to
	/// 1, and each nested call adds one. For example, two calls leave the depth at 2, and two
	/// ReleaseLockDepth calls bring it back to 0 and release the object.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void EnsureThreadHandle()
	{
		if (!HasThreadHandle())
		{
			// The depth is reset only together with a new object, so a stale count cannot carry
			// over to a fresh lock.
			StoreThreadHandle(new object());
			lockDepth = 0;
		}
		lockDepth++;
	}

	/// <summary>
	/// Releases the lock object only when the decrement lands exactly on 0. An extra call made at
	/// depth 0 drives it to -1, and no later call then reaches 0.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void ReleaseLockDepth()
	{
		lockDepth--;
		if (lockDepth == 0)
		{
			ReleaseThreadHandleTarget();
		}
	}

	/// <summary>
	/// Monitor.Enter throws ArgumentNullException when there is no lock object, so
	/// TryEnterThreadLock checks HasThreadHandle first.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void EnterThreadLock()
	{
		System.Threading.Monitor.Enter(GetThreadHandleTarget());
	}

	/// <summary>
	/// Must be called on the same thread that entered, or Monitor.Exit throws
	/// SynchronizationLockException.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void ExitThreadLock()
	{
		System.Threading.Monitor.Exit(GetThreadHandleTarget());
	}

	/// <summary>
	/// Returns false without locking when no lock object exists. A true result must be matched by
	/// TryExitThreadLock on the same thread.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryEnterThreadLock()
	{
		bool result = false;
		if (HasThreadHandle())
		{
			EnterThreadLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Exits only when a lock object exists and reports whether it did.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool TryExitThreadLock()
	{
		bool result = false;
		if (HasThreadHandle())
		{
			ExitThreadLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Increments the lock depth through EnsureThreadHandle and then reports whether a lock object
	/// exists. The increment happens either way, and only FinishLockState undoes it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool PrepareLockState()
	{
		EnsureThreadHandle();
		return HasThreadHandle();
	}

	/// <summary>
	/// The counterpart of PrepareLockState: one call per PrepareLockState call keeps the depth
	/// balanced.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static void FinishLockState()
	{
		ReleaseLockDepth();
	}

	/// <summary>
	/// Allocates a 256-byte unmanaged table and stores its encoded address as both begin and end,
	/// so the table starts empty with room for 32 eight-byte entries. It returns 1 on success and
	/// 0, with nothing allocated, when no lock object is available.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe int AllocateEncodedSlot()
	{
		int result = 0;
		if (PrepareLockState())
		{
			// AllocHGlobal memory is not collected by the GC. It must later be freed with
			// Marshal.FreeHGlobal using the decoded address, not the encoded one.
			System.IntPtr hGlobal = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			callbackTableBegin = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
			// Begin equal to end means no entries have been added yet.
			callbackTableEnd = callbackTableBegin;
			callbackTableSize = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same allocation pattern as AllocateEncodedSlot, but for the getter fields. Unlike that
	/// method, it returns 1 even when PrepareLockState fails and nothing is allocated, so its
	/// result does not show whether allocation happened.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe int AllocateEncodedGetter()
	{
		if (PrepareLockState())
		{
			System.IntPtr hGlobal = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
			encodedGetterPointer = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
			// Both fields hold the same encoded value, so neither can be dereferenced without
			// DecodePointer.
			getterFunctionPointer = encodedGetterPointer;
			encodedSlotSize = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Returns the handle of the module that defines es8. ResolveFunctionPointer resolves its
	/// tokens against that module.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	internal static System.ModuleHandle GetCurrentModuleHandle()
	{
		return typeof(es8).Module.ModuleHandle;
	}

	/// <summary>
	/// The argument is not a code address but a method metadata token carried in a pointer. It is
	/// resolved in this module, and the method's entry point is returned as a callable function
	/// pointer.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	[System.Security.SecurityCritical]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetCurrentModuleHandle();
		// The cast keeps only the low 32 bits, which is where a metadata token fits. A token from
		// another module, or a value that is not a method token, makes ResolveMethodHandle throw.
		System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		// GetFunctionPointer returns the method's native entry point, which is what lets unmanaged
		// callers invoke it through the returned pointer.
		System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
