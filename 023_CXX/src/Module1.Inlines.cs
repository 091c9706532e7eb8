/*
 * Low-level helpers for a CAD program: a few numeric and colour routines, a pair that hides or
 * shows an entity by writing or removing a drawing variable, and plumbing for native vectors,
 * strings and iterators. Every container, holder and iterator here is handled only through its
 * first 8-byte word, which holds a raw buffer or element address. Iterators follow a fixed cycle:
 * a Begin or Construct call stores an address, NotEqual or Equal compares raw addresses,
 * Dereference returns that address, and Increment adds the element's byte stride. Allocate and
 * Deallocate helpers pass the element size that matches the stride of the same element type to
 * AllocateElements and DeallocateElements. Many members are pure reinterpret casts or have empty
 * bodies, and the class keeps no state of its own; all memory belongs to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Double-precision absolute value via Math.Abs; a NaN input comes back as NaN.
	/// </summary>
	internal static double abs(double _Xx)
	{
		return Math.Abs(_Xx);
	}

	/// <summary>
	/// Single-precision root through sqrtf, unlike GetDistanceBetweenPoints, which takes a double
	/// root with Math.Sqrt.
	/// </summary>
	internal static float SquareRoot(float _Xx)
	{
		return Module1.sqrtf(_Xx);
	}

	/// <summary>
	/// Hands the raw address of self to __ExceptionPtrDestroy, which performs all of the cleanup.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self)
	{
		Module1.__ExceptionPtrDestroy((void*)self);
	}

	[SpecialName]
	internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		// The copy itself happens in __ExceptionPtrCopy on the raw addresses; returning self lets
		// the result be used in a chained assignment.
		Module1.__ExceptionPtrCopy((void*)self, (void*)_Rhs);
		return self;
	}

	/// <summary>
	/// Obtains no memory: _Size is ignored and _Where comes back unchanged, so the caller must
	/// already own storage of the right size at that address.
	/// </summary>
	internal static unsafe void* PlacementNew(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Matching release for PlacementNew; because that call allocated nothing, there is nothing to
	/// free here and the body is empty.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Copies _Count bytes from _First2 to _First1 through memmove, which allows the two ranges to
	/// overlap, and returns the destination.
	/// </summary>
	internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		sbyte* result;
		// With a zero count memmove is not called at all and _First1 is returned as is, so a
		// zero-length move does nothing.
		if (_Count == 0uL)
		{
			result = _First1;
		}
		else
		{
			result = (sbyte*)Module1.memmove((void*)_First1, (void*)_First2, _Count);
		}
		return result;
	}

	/// <summary>
	/// Copies exactly one byte from _Right to _Left; neither pointer is checked for null.
	/// </summary>
	internal static unsafe void CopyByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Empty body: destroying this base type needs no action.
	/// </summary>
	internal static unsafe void DestroyContainerBase(std._Container_base0* self)
	{
	}

	/// <summary>
	/// Empty body: the container address is ignored and self is left unchanged.
	/// </summary>
	internal static unsafe void InitIteratorBase(std._Iterator_base0* self, void* container)
	{
	}

	/// <summary>
	/// Writes zero into the first 8 bytes of self and never reads other. Returning self allows
	/// chaining, as with the other assignment helpers.
	/// </summary>
	[SpecialName]
	internal static unsafe std._Container_base12* ClearContainerBase(std._Container_base12* self, std._Container_base12* other)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Copies the first 8-byte word of _Parent into the first word of the iterator, linking the
	/// iterator to whatever the container stores there.
	/// </summary>
	internal static unsafe void BindIteratorToContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
	{
		// With a null parent the iterator's word is left as it was, not cleared.
		if (_Parent != null)
		{
			*(long*)self = (long)(*(ulong*)_Parent);
		}
	}

	/// <summary>
	/// Returns self without reading other, so nothing is copied; AssignCuValue below behaves the
	/// same way.
	/// </summary>
	[SpecialName]
	internal static unsafe std.CkValue* AssignCkValue(std.CkValue* self, std.CkValue* other)
	{
		return self;
	}

	[SpecialName]
	internal static unsafe std.CuValue* AssignCuValue(std.CuValue* self, std.CuValue* other)
	{
		return self;
	}

	/// <summary>
	/// Returns false for every entity and filter; the arguments are never read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntityMatchesFilter(cad.Entidad* self, EntityFilter* filter)
	{
		return false;
	}

	/// <summary>
	/// Returns false for any entity and point, so no entity is ever reported as hit.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntityIntersectsPoint(cad.Entidad* self, Coordinates* point)
	{
		return false;
	}

	/// <summary>
	/// Returns false for any entity and reference.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntityHasReference(cad.Entidad* self, cad.ReferenciaEntidades* reference)
	{
		return false;
	}

	/// <summary>
	/// Empty body: the flags are discarded, and GetEntityFlags returns 0 regardless of any earlier
	/// call here.
	/// </summary>
	internal static unsafe void SetEntityFlags(cad.Entidad* self, short flags)
	{
	}

	internal static unsafe short GetEntityFlags(cad.Entidad* self)
	{
		return 0;
	}

	/// <summary>
	/// Returns 1 for every point entity; self is never read.
	/// </summary>
	internal static unsafe int GetPointEntityKind(cad.EntidadPuntual* self)
	{
		return 1;
	}

	/// <summary>
	/// Frees the character pointer held in the first word of self. GetConstCharPointer returns that
	/// same pointer, so any pointer obtained from it must not be used after this call.
	/// </summary>
	internal static unsafe void ReleaseConstChar(constCharPtr* self)
	{
		Module1.FreeMemory(*(void**)self);
	}

	/// <summary>
	/// Returns the stored pointer directly, without copying the characters; it stays valid only
	/// until ReleaseConstChar runs.
	/// </summary>
	internal static unsafe sbyte* GetConstCharPointer(constCharPtr* self)
	{
		return *(sbyte**)self;
	}

	/// <summary>
	/// Packs the bytes as a&lt;&lt;24 | b&lt;&lt;16 | g&lt;&lt;8 | r. Example: r=0x11, g=0x22,
	/// b=0x33, a=0x44 gives 0x44332211, with red in the lowest byte.
	/// </summary>
	internal static uint abgr(byte r, byte g, byte b, byte a)
	{
		return (uint)((uint)((uint)((int)a << 8 | (int)b) << 8 | (int)g) << 8 | (int)r);
	}

	/// <summary>
	/// Red goes to bits 16–23, green to 8–15 and blue to 0–7, and the top byte is forced to 0xFF.
	/// Example: r=0x11, g=0x22, b=0x33 gives 0xFF112233.
	/// </summary>
	internal static uint argb(byte r, byte g, byte b)
	{
		return (uint)((uint)((int)r << 8 | (int)g) << 8 | (int)b | 4278190080u);
	}

	/// <summary>
	/// Visibility is stored as the presence of a named drawing variable: removing it shows the
	/// entity and setting it hides it. This is the same test that entidad_visible reads. With a
	/// null drawing nothing happens, including no redraw.
	/// </summary>
	internal static unsafe void muestra_entidad(cad.Dibujo* dibujo, cad.EditorDibujo* editor, std.basic_string* variable, [MarshalAs(UnmanagedType.U1)] bool mostrar)
	{
		if (dibujo != null)
		{
			// mostrar true removes the variable, so entidad_visible afterwards reports true; false
			// sets it to 1, so entidad_visible reports false.
			if (mostrar)
			{
				Module1.RemoveDrawingVariable(dibujo, variable);
			}
			else
			{
				Module1.SetDrawingVariableInt(dibujo, variable, 1);
			}
			// The redraw runs after either branch so the change appears on screen at once.
			Module1.RedrawDrawing(dibujo);
			// The editor is optional. When one is passed, its update flag is set with the default
			// actualiza_e value and false.
			if (editor != null)
			{
				Module1.SetEditorUpdateFlag(editor, default(cad.EditorDibujo.actualiza_e), false);
			}
		}
	}

	/// <summary>
	/// Returns false only when the drawing is non-null and contains the variable. A null drawing,
	/// or a drawing without the variable, counts as visible.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool entidad_visible(cad.Dibujo* dibujo, std.basic_string* variable)
	{
		if (dibujo != null)
		{
			if (Module1.HasDrawingVariable(dibujo, variable))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Always closes the editor first. The memory is then freed only if bit 0 of flags is set;
	/// otherwise the object stays allocated.
	/// </summary>
	internal static unsafe void* ReleaseDrawingEditor(cad.EditorDibujo* self, uint flags)
	{
		Module1.CloseDrawingEditor(self);
		// Only bit 0 is read. For example, flags 3 gives 1, so the memory is deleted; flags 2
		// gives 0, so it is kept.
		byte shouldDelete = (byte)(flags & 1u);
		if (shouldDelete != 0)
		{
			Module1.delete(self, 1216uL);
		}
		// The same address is returned either way. When bit 0 was set, it no longer refers to live
		// memory.
		return self;
	}

	/// <summary>
	/// Colour objects are released through the common ObjetoCAD disposal path, reached by casting
	/// self; ReleaseLayerColor does the same for layer colours.
	/// </summary>
	internal static unsafe void ReleaseColor(cad.Color* self)
	{
		Module1.DisposeObjectCad((cad.ObjetoCAD*)self);
	}

	internal static unsafe void ReleaseLayerColor(cad.ColorCapa* self)
	{
		Module1.DisposeObjectCad((cad.ObjetoCAD*)self);
	}

	/// <summary>
	/// Compares only the raw element addresses held in the first word of each iterator, so two
	/// iterators are equal exactly when they point at the same byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVerticeIteratorNotEqual(std.VerticeIterator* self, std.VerticeIterator* _Right)
	{
		return *(ulong*)self != *(ulong*)_Right;
	}

	/// <summary>
	/// Advances by 40 bytes, the same stride GetVerticeAt uses, so the iterator moves from one
	/// vertice_t to the next.
	/// </summary>
	internal static unsafe std.VerticeIterator* IncrementVerticeIterator(std.VerticeIterator* self)
	{
		*(ulong*)self += 40uL;
		return self;
	}

	/// <summary>
	/// Returns the current element address without checking it against any end iterator.
	/// </summary>
	internal static unsafe cad.vertice_t* DereferenceVerticeIterator(std.VerticeIterator* self)
	{
		return *(cad.vertice_t**)self;
	}

	/// <summary>
	/// Offsets from the buffer start stored in the first word of self, with no bounds check.
	/// Example: _Pos 3 gives offset 120, the fourth 40-byte element.
	/// </summary>
	internal static unsafe cad.vertice_t* GetVerticeAt(std.VerticeStorage* self, ulong _Pos)
	{
		ulong offset = _Pos * 40uL;
		return (cad.vertice_t*)(*(byte**)self + offset);
	}

	/// <summary>
	/// Copies the storage's buffer start into the iterator. A loop then compares it against an end
	/// iterator with IsVerticeIteratorNotEqual and steps it with IncrementVerticeIterator.
	/// </summary>
	internal static unsafe std.VerticeIterator* BeginVerticeIterator(std.VerticeStorage* self, std.VerticeIterator* iterator)
	{
		*(ulong*)iterator = *(ulong*)self;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAristaIteratorNotEqual(std.AristaIterator* self, std.AristaIterator* _Right)
	{
		return *(ulong*)self != *(ulong*)_Right;
	}

	/// <summary>
	/// Arista elements use a 36-byte stride; an end iterator must lie a whole number of strides
	/// from the begin iterator for NotEqual to end the loop.
	/// </summary>
	internal static unsafe std.AristaIterator* IncrementAristaIterator(std.AristaIterator* self)
	{
		*(ulong*)self += 36uL;
		return self;
	}

	internal static unsafe cad.Arista* DereferenceAristaIterator(std.AristaIterator* self)
	{
		return *(cad.Arista**)self;
	}

	/// <summary>
	/// Copies the buffer start of the arista storage into the iterator, as BeginVerticeIterator
	/// does for vertices.
	/// </summary>
	internal static unsafe std.AristaIterator* BeginAristaIterator(std.AristaStorage* self, std.AristaIterator* iterator)
	{
		*(ulong*)iterator = *(ulong*)self;
		return iterator;
	}

	internal static unsafe void ReleaseVerticeStorage(std.NativeRecordOne* self)
	{
		// Each Release*Storage helper in this group only forwards self to its matching Tidy*
		// routine, which does all of the cleanup.
		Module1.TidyVerticeVector(self);
	}

	internal static unsafe void ReleaseEntityStorage(std.EntityStorage* self)
	{
		Module1.TidyEntityVector(self);
	}

	internal static unsafe void ReleaseSegmentStorage(std.SegmentStorage* self)
	{
		Module1.TidySegmentVector(self);
	}

	internal static unsafe void ReleaseFaceStorage(std.NativeRecordFour* self)
	{
		Module1.TidyFaceVector(self);
	}

	internal static unsafe void ReleaseLoopStorage(std.NativeRecordThree* self)
	{
		Module1.TidyLoopVector(self);
	}

	internal static unsafe void ReleaseSelectionStorage(std.SelectionStorage* self)
	{
		Module1.TidySelectionVector(self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCaraIteratorNotEqual(std.CaraIterator* self, std.CaraIterator* _Right)
	{
		return *(ulong*)self != *(ulong*)_Right;
	}

	/// <summary>
	/// Steps 24 bytes, the same stride that GetCoordinatesAt and DeallocateCoordinatesBuffer use
	/// for Coordinates.
	/// </summary>
	internal static unsafe std.CaraIterator* IncrementCaraIterator(std.CaraIterator* self)
	{
		*(ulong*)self += 24uL;
		return self;
	}

	internal static unsafe Coordinates* DereferenceCaraIterator(std.CaraIterator* self)
	{
		return *(Coordinates**)self;
	}

	/// <summary>
	/// Pointer slots are 8 bytes wide. Example: _Pos 2 addresses byte 16 of the buffer. The result
	/// is the address of the slot, not the pointer stored in it.
	/// </summary>
	internal static unsafe void** GetPointerAt(std.NativeRecordFive* self, ulong _Pos)
	{
		ulong offset = _Pos * 8uL;
		return (void**)(*(byte**)self + offset);
	}

	internal static unsafe void ReleasePointerStorage(std.NativeRecordFive* self)
	{
		Module1.TidyPointerVector(self);
	}

	/// <summary>
	/// String elements are 32 bytes wide, matching DeallocateStringBuffer and AllocateStringBuffer.
	/// Example: _Pos 1 returns buffer start + 32.
	/// </summary>
	internal static unsafe std.basic_string* GetStringAt(std.NativeRecordTwo* self, ulong _Pos)
	{
		ulong offset = _Pos * 32uL;
		return (std.basic_string*)(*(byte**)self + offset);
	}

	internal static unsafe void ReleaseStringStorage(std.NativeRecordTwo* self)
	{
		Module1.TidyStringVector(self);
	}

	/// <summary>
	/// Int elements are 4 bytes wide. Example: _Pos 5 returns buffer start + 20. No bounds check is
	/// made.
	/// </summary>
	internal static unsafe int* GetIntAt(std.IntStorage* self, ulong _Pos)
	{
		ulong offset = _Pos * 4uL;
		return (int*)(*(byte**)self + offset);
	}

	internal static unsafe void ReleaseIntStorage(std.IntStorage* self)
	{
		Module1.TidyIntVector(self);
	}

	/// <summary>
	/// Copies the buffer start of an EdStorage into the iterator, as the other Begin helpers do.
	/// </summary>
	internal static unsafe std.EdIterator* BeginEdIterator(std.EdStorage* self, std.EdIterator* iterator)
	{
		*(ulong*)iterator = *(ulong*)self;
		return iterator;
	}

	internal static unsafe void ReleaseEcStorage(std.EdStorage* self)
	{
		Module1.TidyPointVector(self);
	}

	/// <summary>
	/// Length is sqrtf of the vector's dot product with itself. Example: (3,4,0) gives 25, then 5,
	/// and DivideVector turns it into (0.6,0.8,0).
	/// </summary>
	internal static unsafe void NormalizeVector(ModelItem* self)
	{
		float lengthSquared = Module1.DotProduct(self, self);
		double length = (double)Module1.sqrtf(lengthSquared);
		// A zero-length vector is left unchanged, which avoids a division by zero.
		if (length != 0.0)
		{
			Module1.DivideVector(self, (float)length);
		}
	}

	/// <summary>
	/// Frees the contents of self through TidyString and then copies _Right in through
	/// AssignString; returns self for chaining.
	/// </summary>
	internal static unsafe std.basic_string* AssignStringValue(std.basic_string* self, std.basic_string* _Right)
	{
		// Skips the work when both pointers are the same object. Tidying first would otherwise
		// discard the source before it could be copied.
		if ((ulong)self != (ulong)_Right)
		{
			Module1.TidyString(self, true, 0uL);
			Module1.AssignString(self, _Right);
		}
		return self;
	}

	/// <summary>
	/// Empty body: releasing this storage needs no action. The same holds for the other empty
	/// Release helpers below.
	/// </summary>
	internal static unsafe void ReleaseFmStorage(std.HbStorage* self)
	{
	}

	internal static unsafe void ReleaseFqStorage(std.HbStorageAlt* self)
	{
	}

	internal static unsafe void ReleaseFuStorage(std.FuStorage* self)
	{
	}

	/// <summary>
	/// Identity helpers: each Forward* method returns its argument unchanged and creates no copy.
	/// </summary>
	internal static unsafe Coordinates* ForwardCoordinates(Coordinates* _Val)
	{
		return _Val;
	}

	internal static unsafe cad.Arista* ForwardArista(cad.Arista* _Val)
	{
		return _Val;
	}

	internal static unsafe cad.vertice_t* ForwardVertice(cad.vertice_t* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reinterprets the same address as a grid of pointers; no data is read or converted. All Cast*
	/// helpers below work the same way.
	/// </summary>
	internal static unsafe void*** GetFzAsPointerGrid(std.PointerGrid* self)
	{
		return (void***)self;
	}

	internal static unsafe void*** CastFzToPointerGrid(std.PointerGrid* self)
	{
		return (void***)self;
	}

	/// <summary>
	/// Reads the short pointer held in the first word of the iterator.
	/// </summary>
	internal static unsafe short* GetShortPointer(std.ShortIterator* self)
	{
		return *(short**)self;
	}

	internal static unsafe cad.cara_t** GetCaraPointerPointer(std.CaraPointerHolder* self)
	{
		return (cad.cara_t**)self;
	}

	/// <summary>
	/// Exact complement of IsVerticeIteratorNotEqual, again comparing raw addresses only.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsVerticeIteratorEqual(std.VerticeIterator* self, std.VerticeIterator* _Right)
	{
		return *(ulong*)self == *(ulong*)_Right;
	}

	internal static unsafe cad.vertice_t* GetVerticeFromIterator(std.VerticeIterator* self)
	{
		return *(cad.vertice_t**)self;
	}

	/// <summary>
	/// Stores _Parg as the iterator's position. _Pvector is ignored, so the iterator keeps no link
	/// back to its vector.
	/// </summary>
	internal static unsafe std.VerticeIterator* ConstructVerticeIterator(std.VerticeIterator* self, cad.vertice_t* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	internal static unsafe cad.vertice_t** GetVerticePointerPointer(std.VerticeHolder* self)
	{
		return (cad.vertice_t**)self;
	}

	internal static unsafe cad.vertice_t** CastVerticeStorage(std.VerticeHolder* self)
	{
		return (cad.vertice_t**)self;
	}

	/// <summary>
	/// Reinterprets the vertex holder as the generic PointerHolder layout at the same address.
	/// </summary>
	internal static unsafe std.PointerHolder* CastVerticeStorageToGe(std.VerticeHolder* self)
	{
		return (std.PointerHolder*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAristaIteratorEqual(std.AristaIterator* self, std.AristaIterator* _Right)
	{
		return *(ulong*)self == *(ulong*)_Right;
	}

	internal static unsafe cad.Arista* GetAristaFromIterator(std.AristaIterator* self)
	{
		return *(cad.Arista**)self;
	}

	internal static unsafe std.AristaIterator* ConstructAristaIterator(std.AristaIterator* self, cad.Arista* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	internal static unsafe cad.Arista** GetAristaPointerPointer(std.AristaHolder* self)
	{
		return (cad.Arista**)self;
	}

	internal static unsafe std.AristaHolderAlt* CastAristaStorageToGg(std.AristaHolder* self)
	{
		return (std.AristaHolderAlt*)self;
	}

	internal static unsafe std.basic_string** GetStringPointerPointer(std.StringHolder* self)
	{
		return (std.basic_string**)self;
	}

	internal static unsafe std.basic_string** CastStringStorage(std.StringHolder* self)
	{
		return (std.basic_string**)self;
	}

	internal static unsafe std.StringStorageAlt* CastStringStorageToGj(std.StringHolder* self)
	{
		return (std.StringStorageAlt*)self;
	}

	internal static unsafe int** GetIntPointerPointer(std.IntHolder* self)
	{
		return (int**)self;
	}

	internal static unsafe int** CastIntStorage(std.IntHolder* self)
	{
		return (int**)self;
	}

	internal static unsafe std.IntStorage2* CastIntStorageToGt(std.IntHolder* self)
	{
		return (std.IntStorage2*)self;
	}

	/// <summary>
	/// Copies the first word of the record, its buffer start, into a short iterator, giving a
	/// short-typed view of the same memory.
	/// </summary>
	internal static unsafe std.ShortIterator* CopyVerticeStorageToShort(std.NativeRecordOne* self, std.ShortIterator* iterator)
	{
		*(ulong*)iterator = *(ulong*)self;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCaraIteratorEqual(std.CaraIterator* self, std.CaraIterator* _Right)
	{
		return *(ulong*)self == *(ulong*)_Right;
	}

	internal static unsafe Coordinates* GetCaraFromIterator(std.CaraIterator* self)
	{
		return *(Coordinates**)self;
	}

	/// <summary>
	/// Stores _Parg as the position; the container argument is ignored, as in the other Construct
	/// helpers.
	/// </summary>
	internal static unsafe std.EdIterator* ConstructEdIterator(std.EdIterator* self, Coordinates* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	internal static unsafe Coordinates** GetCoordinatesPointerPointer(std.gv* self)
	{
		return (Coordinates**)self;
	}

	internal static unsafe Coordinates** CastCoordinatesStorage(std.gv* self)
	{
		return (Coordinates**)self;
	}

	internal static unsafe std.gw* CastCoordinatesStorageToGw(std.gv* self)
	{
		return (std.gw*)self;
	}

	/// <summary>
	/// Empty body: the range is neither read nor changed.
	/// </summary>
	internal static unsafe void ReserveStringRange(std.NativeRecordTwo* self, std.basic_string* first, std.basic_string* last)
	{
	}

	/// <summary>
	/// Same length computation as NormalizeVector, but it returns the value and leaves the vector
	/// unchanged; a zero vector gives 0.
	/// </summary>
	internal static unsafe float GetVectorLength(ModelItem* self)
	{
		float lengthSquared = Module1.DotProduct(self, self);
		return Module1.sqrtf(lengthSquared);
	}

	/// <summary>
	/// Takes the square root in double precision of SquaredDistance. Example: points 3 apart on one
	/// axis and 4 on another give 25, then 5.
	/// </summary>
	internal static unsafe double GetDistanceBetweenPoints(Coordinates* self, Coordinates* p)
	{
		double distanceSquared = Module1.SquaredDistance(self, p);
		return Math.Sqrt(distanceSquared);
	}

	internal static unsafe void ReleaseBxtyStorage(std.FuStorage._Bxty* self)
	{
	}

	/// <summary>
	/// Returns result untouched; self and the _Nil marker are not read.
	/// </summary>
	internal static unsafe std.hb* CopyStringFromNil(std.hb* self, std.hb* result, std._Nil nil)
	{
		return result;
	}

	internal static unsafe std.hb* CastFmToHb(std.HbStorage* self)
	{
		return (std.hb*)self;
	}

	internal static unsafe std.hb* CastFmStorageToHb(std.HbStorage* self)
	{
		return (std.hb*)self;
	}

	internal static unsafe void ReleaseFmWithHb(std.HbStorage* self, std.hb* _Al)
	{
	}

	/// <summary>
	/// Releases _Count pointer slots of 8 bytes each through DeallocateElements; the element size
	/// must match the one used when the buffer was allocated.
	/// </summary>
	internal static unsafe void DeallocatePointerBuffer(std.hg* self, void** _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 8uL);
	}

	internal static unsafe std.hi* CastFzToHi(std.PointerGrid* self)
	{
		return (std.hi*)self;
	}

	internal static unsafe std.hi* CastFzStorageToHi(std.PointerGrid* self)
	{
		return (std.hi*)self;
	}

	internal static unsafe std.hg* CastFzToHg(std.PointerGrid* self)
	{
		return (std.hg*)self;
	}

	internal static unsafe void ReleaseFzStorage(std.PointerGrid* self)
	{
	}

	internal static unsafe short* GetShortFromHj(std.hj* self)
	{
		return *(short**)self;
	}

	/// <summary>
	/// Stores _Parg as the short iterator's position and ignores the container argument.
	/// </summary>
	internal static unsafe std.ShortIterator* ConstructShortIterator(std.ShortIterator* self, short* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	/// <summary>
	/// Short buffers are released with a 2-byte element size.
	/// </summary>
	internal static unsafe void DeallocateShortBuffer(std.hk* self, short* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 2uL);
	}

	internal static unsafe short** GetShortPointerPointerGb(std.gb* self)
	{
		return (short**)self;
	}

	internal static unsafe std.hm* CastGbToHm(std.gb* self)
	{
		return (std.hm*)self;
	}

	internal static unsafe std.hk* CastGbToHk(std.gb* self)
	{
		return (std.hk*)self;
	}

	internal static unsafe void ReleaseGbStorage(std.gb* self)
	{
	}

	internal static unsafe std.hn* CastGcToHn(std.CaraPointerHolder* self)
	{
		return (std.hn*)self;
	}

	internal static unsafe std.PointerHolder* CastHoToGe(std.ho* self)
	{
		return (std.PointerHolder*)self;
	}

	/// <summary>
	/// Empty body: neither iterator is changed.
	/// </summary>
	internal static unsafe void ReleaseVerticeIteratorPair(std.VerticeIterator* self, std.VerticeIterator* other)
	{
	}

	internal static unsafe std.PointerHolder* CastGdToGe(std.VerticeHolder* self)
	{
		return (std.PointerHolder*)self;
	}

	internal static unsafe std.AristaHolderAlt* CastHpToGg(std.hp* self)
	{
		return (std.AristaHolderAlt*)self;
	}

	internal static unsafe void ReleaseAristaIteratorPair(std.AristaIterator* self, std.AristaIterator* other)
	{
	}

	internal static unsafe std.StringStorageAlt* CastHqToGj(std.hq* self)
	{
		return (std.StringStorageAlt*)self;
	}

	/// <summary>
	/// String buffers are released with a 32-byte element size, matching AllocateStringBuffer.
	/// </summary>
	internal static unsafe void DeallocateStringBuffer(std.StringStorageAlt* self, std.basic_string* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 32uL);
	}

	internal static unsafe std.hr* CastGiToHr(std.StringHolder* self)
	{
		return (std.hr*)self;
	}

	internal static unsafe std.hr* CastGiStorageToHr(std.StringHolder* self)
	{
		return (std.hr*)self;
	}

	internal static unsafe void ReleaseGiStorage(std.StringHolder* self)
	{
	}

	internal static unsafe std.IntStorage2* CastHuToGt(std.hu* self)
	{
		return (std.IntStorage2*)self;
	}

	/// <summary>
	/// Int buffers are released with a 4-byte element size, matching AllocateIntBuffer.
	/// </summary>
	internal static unsafe void DeallocateIntBuffer(std.IntStorage2* self, int* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 4uL);
	}

	internal static unsafe std.hv* CastGsToHv(std.IntHolder* self)
	{
		return (std.hv*)self;
	}

	internal static unsafe std.hv* CastGsStorageToHv(std.IntHolder* self)
	{
		return (std.hv*)self;
	}

	internal static unsafe void ReleaseGsStorage(std.IntHolder* self)
	{
	}

	internal static unsafe void ReleaseShortRange(std.NativeRecordOne* self, short* _First, short* _Last)
	{
	}

	/// <summary>
	/// Entity pointer buffers are released with an 8-byte element size.
	/// </summary>
	internal static unsafe void DeallocateEntityBuffer(std.hw* self, cad.Entidad** _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 8uL);
	}

	internal static unsafe cad.Entidad*** GetEntityPointerPointer(std.hy* self)
	{
		return (cad.Entidad***)self;
	}

	internal static unsafe std.hw* CastHyToHw(std.hy* self)
	{
		return (std.hw*)self;
	}

	internal static unsafe void ReleaseHyStorage(std.hy* self)
	{
	}

	internal static unsafe void ReleaseEntityRange(std.EntityStorage* self, cad.Entidad** _First, cad.Entidad** _Last)
	{
	}

	/// <summary>
	/// ModelItem buffers are released with a 12-byte element size.
	/// </summary>
	internal static unsafe void DeallocateVectorBuffer(std.hz* self, ModelItem* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 12uL);
	}

	internal static unsafe ModelItem** GetVectorPointerPointer(std.ib* self)
	{
		return (ModelItem**)self;
	}

	internal static unsafe std.hz* CastIbToHz(std.ib* self)
	{
		return (std.hz*)self;
	}

	internal static unsafe void ReleaseIbStorage(std.ib* self)
	{
	}

	internal static unsafe void ReleaseVectorRange(std.SegmentStorage* self, ModelItem* _First, ModelItem* _Last)
	{
	}

	/// <summary>
	/// EdStorage buffers are released with a 24-byte element size.
	/// </summary>
	internal static unsafe void DeallocateEdBuffer(std.ic* self, std.EdStorage* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	internal static unsafe std.EdStorage** GetEdPointerPointer(std.ig* self)
	{
		return (std.EdStorage**)self;
	}

	internal static unsafe std.ic* CastIgToIc(std.ig* self)
	{
		return (std.ic*)self;
	}

	internal static unsafe void ReleaseIgStorage(std.ig* self)
	{
	}

	/// <summary>
	/// gh buffers are released with a 48-byte element size.
	/// </summary>
	internal static unsafe void DeallocateGhBuffer(std.ih* self, std.gh* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 48uL);
	}

	internal static unsafe std.gh** GetGhPointerPointer(std.ij* self)
	{
		return (std.gh**)self;
	}

	internal static unsafe std.ih* CastIjToIh(std.ij* self)
	{
		return (std.ih*)self;
	}

	internal static unsafe void ReleaseIjStorage(std.ij* self)
	{
	}

	internal static unsafe void ReleaseGhRange(std.NativeRecordThree* self, std.gh* _First, std.gh* _Last)
	{
	}

	/// <summary>
	/// Selected-element buffers are released with a 64-byte element size.
	/// </summary>
	internal static unsafe void DeallocateSelectedElementBuffer(std.ik* self, cad.elemento_seleccionado_t* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 64uL);
	}

	internal static unsafe cad.elemento_seleccionado_t** GetSelectedElementPointerPointer(std.im* self)
	{
		return (cad.elemento_seleccionado_t**)self;
	}

	internal static unsafe std.ik* CastImToIk(std.im* self)
	{
		return (std.ik*)self;
	}

	internal static unsafe void ReleaseImStorage(std.im* self)
	{
	}

	internal static unsafe void ReleaseSelectedElementRange(std.SelectionStorage* self, cad.elemento_seleccionado_t* _First, cad.elemento_seleccionado_t* _Last)
	{
	}

	internal static unsafe std.gw* CastIoToGw(std.io* self)
	{
		return (std.gw*)self;
	}

	internal static unsafe void ReleaseCaraIteratorPair(std.CaraIterator* self, std.CaraIterator* other)
	{
	}

	/// <summary>
	/// Stores _Parg as the position of the Cara iterator; the container argument is ignored.
	/// </summary>
	internal static unsafe std.CaraIterator* ConstructCaraIterator(std.CaraIterator* self, Coordinates* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	/// <summary>
	/// Coordinates buffers use a 24-byte element size, the same stride as IncrementCaraIterator and
	/// GetCoordinatesAt.
	/// </summary>
	internal static unsafe void DeallocateCoordinatesBuffer(std.ip* self, Coordinates* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	internal static unsafe std.gw* CastGvToGw(std.gv* self)
	{
		return (std.gw*)self;
	}

	internal static unsafe std.ip* CastGvToIp(std.gv* self)
	{
		return (std.ip*)self;
	}

	internal static unsafe void ReleaseGvStorage(std.gv* self)
	{
	}

	internal static unsafe void ReleasePointerRange(std.NativeRecordFive* self, void** _First, void** _Last)
	{
	}

	/// <summary>
	/// Equals ulong.MaxValue divided by the 32-byte string size, rounded down (2^59 − 1), so the
	/// count times 32 cannot overflow a ulong.
	/// </summary>
	internal static unsafe ulong GetStringVectorMaxSize(std.NativeRecordTwo* self)
	{
		return 576460752303423487uL;
	}

	internal static unsafe void ReleaseIntRange(std.IntStorage* self, int* _First, int* _Last)
	{
	}

	/// <summary>
	/// Equals ulong.MaxValue divided by the 4-byte int size (2^62 − 1), so the count times 4 still
	/// fits in a ulong.
	/// </summary>
	internal static unsafe ulong GetIntMaxSize(std.IntStorage* self)
	{
		return 4611686018427387903uL;
	}

	internal static unsafe void ReleaseCoordinatesRange(std.EdStorage* self, Coordinates* _First, Coordinates* _Last)
	{
	}

	/// <summary>
	/// 24-byte stride without a bounds check. Example: _Pos 2 returns buffer start + 48.
	/// </summary>
	internal static unsafe Coordinates* GetCoordinatesAt(std.EdStorage* self, ulong _Pos)
	{
		ulong offset = _Pos * 24uL;
		return (Coordinates*)(*(byte**)self + offset);
	}

	internal static unsafe std.hb* CastFqToHb(std.HbStorageAlt* self)
	{
		return (std.hb*)self;
	}

	internal static unsafe std.hb* CastFqStorageToHb(std.HbStorageAlt* self)
	{
		return (std.hb*)self;
	}

	/// <summary>
	/// Stores the character address in the first word of self; _Pstring is ignored.
	/// </summary>
	internal static unsafe std.bf* ConstructBfFromSbyte(std.bf* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	/// <summary>
	/// Returns self without copying anything from _Al.
	/// </summary>
	internal static unsafe std.ja* AssignJaValue(std.ja* self, std.ja* _Al)
	{
		return self;
	}

	/// <summary>
	/// Character buffers are released with a 1-byte element size, so _Count is the byte count.
	/// </summary>
	internal static unsafe void DeallocateCharBuffer(std.hb* self, sbyte* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 1uL);
	}

	internal static unsafe sbyte* ForwardSbyteValue(std.hb* self, sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.FuStorage._Bxty* CastFmToBxty(std.HbStorage* self)
	{
		return (std.FuStorage._Bxty*)self;
	}

	internal static unsafe std.FuStorage* CastFmToFu(std.HbStorage* self)
	{
		return (std.FuStorage*)self;
	}

	internal static unsafe std.FuStorage* CastFmStorageToFu(std.HbStorage* self)
	{
		return (std.FuStorage*)self;
	}

	internal static unsafe sbyte* ForwardSbytePointer(sbyte* _Val)
	{
		return _Val;
	}

	internal static unsafe std.hi* CastJfToHi(std.jf* self)
	{
		return (std.hi*)self;
	}

	internal static unsafe std.hi* CastJfStorageToHi(std.jf* self)
	{
		return (std.hi*)self;
	}

	internal static unsafe std.hg* CastJfToHg(std.jf* self)
	{
		return (std.hg*)self;
	}

	internal static unsafe std.hm* CastJgToHm(std.jg* self)
	{
		return (std.hm*)self;
	}

	internal static unsafe std.hk* CastJgToHk(std.jg* self)
	{
		return (std.hk*)self;
	}

	internal static unsafe std.hj* ConstructHjFromShort(std.hj* self, short* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	internal static unsafe std.hn* CastJhToHn(std.jh* self)
	{
		return (std.hn*)self;
	}

	internal static unsafe std.PointerHolder* CastHoStorageToGe(std.ho* self)
	{
		return (std.PointerHolder*)self;
	}

	internal static unsafe std.hr* CastHqToHr(std.hq* self)
	{
		return (std.hr*)self;
	}

	internal static unsafe std.hr* CastHqStorageToHr(std.hq* self)
	{
		return (std.hr*)self;
	}

	/// <summary>
	/// Returns the same 2^59 − 1 limit as GetStringVectorMaxSize; the _Nil marker is unused.
	/// </summary>
	internal static unsafe ulong GetStringMaxSizeNil(std.StringStorageAlt* self, std._Nil nil)
	{
		return 576460752303423487uL;
	}

	/// <summary>
	/// Requests _Count elements of 32 bytes each; the size must match DeallocateStringBuffer when
	/// the buffer is released.
	/// </summary>
	internal static unsafe std.basic_string* AllocateStringBuffer(std.StringStorageAlt* self, ulong _Count)
	{
		return (std.basic_string*)Module1.AllocateElements(_Count, 32uL, true);
	}

	internal static unsafe std.StringStorageAlt* CastGiToGj(std.StringHolder* self)
	{
		return (std.StringStorageAlt*)self;
	}

	internal static unsafe std.hv* CastHuToHv(std.hu* self)
	{
		return (std.hv*)self;
	}

	internal static unsafe std.hv* CastHuStorageToHv(std.hu* self)
	{
		return (std.hv*)self;
	}

	internal static unsafe std.bm* ConstructBmFromInt(std.bm* self, int* _Parg, std._Container_base0* _Pvector)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	internal static unsafe ulong GetIntMaxSizeNil(std.IntStorage2* self, std._Nil nil)
	{
		return 4611686018427387903uL;
	}

	/// <summary>
	/// Requests _Count elements of 4 bytes each; the buffer is released with the same size through
	/// DeallocateIntBuffer.
	/// </summary>
	internal static unsafe int* AllocateIntBuffer(std.IntStorage2* self, ulong _Count)
	{
		return (int*)Module1.AllocateElements(_Count, 4uL, true);
	}

	internal static unsafe std.IntStorage2* CastGsToGt(std.IntHolder* self)
	{
		return (std.IntStorage2*)self;
	}

	/// <summary>
	/// Same 2-byte release as DeallocateShortBuffer, reached through a different allocator type.
	/// </summary>
	internal static unsafe void DeallocateShortBufferJj(std.jj* self, short* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 2uL);
	}

	internal static unsafe std.hw* CastJkToHw(std.jk* self)
	{
		return (std.hw*)self;
	}

	internal static unsafe std.jl* CastHyToJl(std.hy* self)
	{
		return (std.jl*)self;
	}

	internal static unsafe void DeallocateEntityBufferJm(std.jm* self, cad.Entidad** _Ptr, ulong _Count)
	{
		// Same 8-byte release as DeallocateEntityBuffer.
		Module1.DeallocateElements((void*)_Ptr, _Count, 8uL);
	}

	internal static unsafe std.hz* CastJnToHz(std.jn* self)
	{
		return (std.hz*)self;
	}

	internal static unsafe std.jo* CastIbToJo(std.ib* self)
	{
		return (std.jo*)self;
	}

	internal static unsafe void DeallocateVectorBufferJp(std.jp* self, ModelItem* _Ptr, ulong _Count)
	{
		// Same 12-byte release as DeallocateVectorBuffer.
		Module1.DeallocateElements((void*)_Ptr, _Count, 12uL);
	}

	internal static unsafe std.ic* CastJqToIc(std.jq* self)
	{
		return (std.ic*)self;
	}

	internal static unsafe std.jr* CastIgToJr(std.ig* self)
	{
		return (std.jr*)self;
	}

	internal static unsafe void DeallocateEdBufferJs(std.js* self, std.EdStorage* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	internal static unsafe std.ih* CastJtToIh(std.jt* self)
	{
		return (std.ih*)self;
	}

	internal static unsafe std.ju* CastIjToJu(std.ij* self)
	{
		return (std.ju*)self;
	}

	internal static unsafe void DeallocateGhBufferJv(std.jv* self, std.gh* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 48uL);
	}

	internal static unsafe std.ik* CastJwToIk(std.jw* self)
	{
		return (std.ik*)self;
	}

	internal static unsafe std.jx* CastImToJx(std.im* self)
	{
		return (std.jx*)self;
	}

	internal static unsafe void DeallocateSelectedBufferJy(std.jy* self, cad.elemento_seleccionado_t* _Ptr, ulong _Count)
	{
		// Same 64-byte release as DeallocateSelectedElementBuffer.
		Module1.DeallocateElements((void*)_Ptr, _Count, 64uL);
	}

	internal static unsafe std.gw* CastIoStorageToGw(std.io* self)
	{
		return (std.gw*)self;
	}

	internal static unsafe std.ip* CastIoToIp(std.io* self)
	{
		return (std.ip*)self;
	}

	internal static unsafe void DeallocatePointerBufferJz(std.jz* self, void** _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 8uL);
	}

	internal static unsafe void DeallocateStringBufferKa(std.ka* self, std.basic_string* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 32uL);
	}

	internal static unsafe void DeallocateIntBufferKb(std.kb* self, int* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 4uL);
	}

	internal static unsafe void DeallocateCoordinatesBufferKc(std.kc* self, Coordinates* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 24uL);
	}

	internal static unsafe std.FuStorage* CastFqToFu(std.HbStorageAlt* self)
	{
		return (std.FuStorage*)self;
	}

	internal static unsafe std.FuStorage* CastFqStorageToFu(std.HbStorageAlt* self)
	{
		return (std.FuStorage*)self;
	}

	internal static unsafe std.bj* ConstructBjFromSbyte(std.bj* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(ulong*)self = (ulong)_Parg;
		return self;
	}

	/// <summary>
	/// Returns ulong.MaxValue − 1 whatever the string holds.
	/// </summary>
	internal static unsafe ulong GetStringMaxSize(std.basic_string* self)
	{
		return 18446744073709551614uL;
	}

	[SpecialName]
	internal static unsafe std.jb* AssignJbValue(std.jb* self, std.jb* other)
	{
		return self;
	}

	internal static unsafe void DeallocateCharBufferJa(std.ja* self, sbyte* _Ptr, ulong _Count)
	{
		Module1.DeallocateElements((void*)_Ptr, _Count, 1uL);
	}

	[SpecialName]
	internal static unsafe std.ja* CopyJaValue(std.ja* self, std.ja* other)
	{
		return self;
	}

	internal static unsafe std.StringStorageAlt* CastHqStorageToGj(std.hq* self)
	{
		return (std.StringStorageAlt*)self;
	}

	/// <summary>
	/// Same 2^59 − 1 string limit, taken from an allocator argument that is never read.
	/// </summary>
	internal static unsafe ulong GetStringMaxSizeKa(std.ka* _Al)
	{
		return 576460752303423487uL;
	}

	internal static unsafe std.IntStorage2* CastHuStorageToGt(std.hu* self)
	{
		return (std.IntStorage2*)self;
	}

	internal static unsafe ulong GetIntMaxSizeKb(std.kb* _Al)
	{
		return 4611686018427387903uL;
	}

	internal static unsafe std.jl* CastJkToJl(std.jk* self)
	{
		return (std.jl*)self;
	}

	internal static unsafe std.jo* CastJnToJo(std.jn* self)
	{
		return (std.jo*)self;
	}

	internal static unsafe std.jr* CastJqToJr(std.jq* self)
	{
		return (std.jr*)self;
	}

	internal static unsafe std.ju* CastJtToJu(std.jt* self)
	{
		return (std.ju*)self;
	}

	internal static unsafe std.jx* CastJwToJx(std.jw* self)
	{
		return (std.jx*)self;
	}

	internal static unsafe std.basic_string* AllocateStringBufferKa(std.ka* self, ulong _Count)
	{
		return (std.basic_string*)Module1.AllocateElements(_Count, 32uL, true);
	}

	internal static unsafe int* AllocateIntBufferKb(std.kb* self, ulong _Count)
	{
		return (int*)Module1.AllocateElements(_Count, 4uL, true);
	}

	/// <summary>
	/// Returns ulong.MaxValue: with 1-byte elements, dividing by the size leaves the full range.
	/// </summary>
	internal static unsafe ulong GetCharMaxSizeNil(std.hb* self, std._Nil nil)
	{
		return 18446744073709551615uL;
	}

	/// <summary>
	/// Requests _Count one-byte elements, so _Count is the byte count; the buffer is released
	/// through DeallocateCharBuffer with the same size.
	/// </summary>
	internal static unsafe sbyte* AllocateCharBuffer(std.hb* self, ulong _Count)
	{
		return (sbyte*)Module1.AllocateElements(_Count, 1uL, true);
	}

	internal static unsafe ulong GetStringMaxSizeKaStorage(std.ka* self)
	{
		return 576460752303423487uL;
	}

	internal static unsafe ulong GetIntMaxSizeKbStorage(std.kb* self)
	{
		return 4611686018427387903uL;
	}

	internal static unsafe ulong GetCharMaxSizeJa(std.ja* _Al)
	{
		return 18446744073709551615uL;
	}

	internal static unsafe sbyte* AllocateCharBufferJa(std.ja* self, ulong _Count)
	{
		return (sbyte*)Module1.AllocateElements(_Count, 1uL, true);
	}

	internal static unsafe ulong GetCharMaxSizeJaStorage(std.ja* self)
	{
		return 18446744073709551615uL;
	}

	/// <summary>
	/// Returns the pointer, not the value. On a tie _Left wins: with *_Left=*_Right=7, the test
	/// 7&gt;=7 picks _Left.
	/// </summary>
	internal static unsafe int* MinIntPointer(int* _Left, int* _Right)
	{
		return (*_Right >= *_Left) ? _Left : _Right;
	}

	/// <summary>
	/// On a tie _Left is also returned, because *_Left &gt;= *_Right holds.
	/// </summary>
	internal static unsafe int* MaxIntPointer(int* _Left, int* _Right)
	{
		return (*_Left >= *_Right) ? _Left : _Right;
	}

	/// <summary>
	/// Ties return _Left. If either value is NaN the comparison is false, so _Left is returned.
	/// </summary>
	internal static unsafe double* MinDoublePointer(double* _Left, double* _Right)
	{
		return (*_Right < *_Left) ? _Right : _Left;
	}

	/// <summary>
	/// As with the minimum, a tie or a NaN on either side returns _Left.
	/// </summary>
	internal static unsafe double* MaxDoublePointer(double* _Left, double* _Right)
	{
		return (*_Left < *_Right) ? _Right : _Left;
	}

	internal static unsafe std.basic_string* ForwardStringValue(std.basic_string* _Val)
	{
		return _Val;
	}

	internal static unsafe std.basic_string* ForwardStringPointer(std.basic_string* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Reinterprets self as the ka allocator and passes the range to ConstructStrings;
	/// DestroyStringRange below mirrors this with DestroyStrings.
	/// </summary>
	internal static unsafe void ConstructStringRange(std.StringStorageAlt* self, std.basic_string* _Ptr, std.basic_string* last)
	{
		Module1.ConstructStrings((std.ka*)self, _Ptr, last);
	}

	internal static unsafe void DestroyStringRange(std.StringStorageAlt* self, std.basic_string* _Ptr, std.basic_string* last)
	{
		Module1.DestroyStrings((std.ka*)self, _Ptr, last);
	}

	/// <summary>
	/// Returns false for any pair, even when the same object is passed twice.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStringEqual(std.hb* _Left, std.hb* _Right)
	{
		return false;
	}

	internal static unsafe std.basic_string* ForwardStringArg(std.basic_string* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.hb* ForwardHbArg(std.hb* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Coordinates* ForwardCoordinatesArg(Coordinates* _Val)
	{
		return _Val;
	}

	internal static unsafe cad.Arista* ForwardAristaArg(cad.Arista* _Val)
	{
		return _Val;
	}

	internal static unsafe cad.vertice_t* ForwardVerticeArg(cad.vertice_t* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns self without reading _Right.
	/// </summary>
	internal static unsafe std.hb* AssignHbFromJa(std.hb* self, std.ja* _Right)
	{
		return self;
	}

	/// <summary>
	/// Empty body: neither string is changed.
	/// </summary>
	internal static unsafe void SwapStrings(std.hb* _Left, std.hb* _Right)
	{
	}

	internal static unsafe sbyte** ForwardSbytePointerPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void ReleaseStringPointer(std.hb* self, sbyte** _Ptr)
	{
	}

	internal static unsafe sbyte* ForwardSbyteArg(sbyte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Copies the pointer stored at source into *_Ptr when _Ptr is non-null; with a null _Ptr
	/// nothing is written.
	/// </summary>
	internal static unsafe void CopyStringPointer(std.hb* self, sbyte** _Ptr, sbyte** source)
	{
		if (_Ptr != null)
		{
			*(ulong*)_Ptr = (ulong)(*(ulong*)source);
		}
	}

	/// <summary>
	/// Empty body: the range and allocator are not touched; the two Release*Range helpers below
	/// behave the same way.
	/// </summary>
	internal static unsafe void ReleaseShortRangeHk(short* _First, short* _Last, std.hk* _Al)
	{
	}

	internal static unsafe void ReleaseEntityRangeHw(cad.Entidad** _First, cad.Entidad** _Last, std.hw* _Al)
	{
	}

	internal static unsafe void ReleaseVectorRangeHz(ModelItem* _First, ModelItem* _Last, std.hz* _Al)
	{
	}
}
