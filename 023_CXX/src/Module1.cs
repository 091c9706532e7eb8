/*
 * Declares the pinned static state and the unmanaged entry points that managed code in Module1
 * uses to drive native objects from the cad namespace and std strings. Apart from the two KERNEL32
 * imports, every method is marked MethodImplOptions.Unmanaged. A call therefore passes its
 * arguments into native code as raw pointers and primitives, and nothing converts strings or
 * arrays or checks for null, lengths or indexes beforehand. The methods group by their first
 * pointer argument (Dibujo, EditorDibujo, SeleccionEntidades, Modelo3D, Material, Color and
 * others), and C and C++ runtime helpers for allocation, exceptions and shutdown close the list.
 * The caller owns every lifetime: each pointer has to stay valid, and any managed memory it refers
 * to has to stay pinned, until the call returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using cad;
using std;

internal partial class Module1
{
	/// <summary>
	/// Every static field below carries FixedAddressValueType, which keeps the field at one address
	/// for its whole lifetime. That lets unmanaged code hold a plain pointer such as
	/// &amp;ActiveCount across calls. If the attribute were dropped from a field whose address has
	/// already been handed out, that pointer could go stale.
	/// </summary>
	[FixedAddressValueType]
	internal static int ActiveCount;

	/// <summary>
	/// Each Progress field is pinned separately. Taking &amp;TertiaryProgress gives a stable
	/// pointer to that one value only, and the runtime guarantees no layout between the four
	/// Progress statics, so pointer arithmetic from one to another is meaningless.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress PrimaryProgress;

	[FixedAddressValueType]
	internal static Progress SecondaryProgress;

	[FixedAddressValueType]
	internal static int RetryCount;

	/// <summary>
	/// A C# bool occupies one byte. Native code given &amp;IsInitialized must therefore read and
	/// write exactly one byte; storing a four-byte integer through that pointer would overwrite the
	/// bytes after it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsInitialized;

	[FixedAddressValueType]
	internal static Progress TertiaryProgress;

	[FixedAddressValueType]
	internal static Progress QuaternaryProgress;

	/// <summary>
	/// The type is a pointer to a parameterless function pointer, that is, a position inside an
	/// array of delegate*&lt;void&gt; entries. Only unsafe code can read or invoke those entries,
	/// and an entry that holds null must be skipped rather than called.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Opaque native handle kept in a pinned static so that native code can reach it by address.
	/// Managed code has no type to dereference it as, so it can only be stored, passed on or
	/// compared.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* HeapHandle;

	[FixedAddressValueType]
	internal static int HeapFlags;

	/// <summary>
	/// Held as ulong to match a native 64-bit size. Converting it to int for indexing can overflow:
	/// for 2147483648, a checked cast throws OverflowException and an unchecked cast yields
	/// -2147483648.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Pairs with __onexitend_app_domain around the same function-pointer array. Read as a
	/// begin/end pair, equal pointers mean there are no entries between them.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// KERNEL32 DecodePointer reverses EncodePointer, which mixes a pointer with a per-process
	/// secret. Decoding works only in the process that encoded the value, and decoding a value that
	/// was never encoded returns an unusable address instead of reporting an error. The
	/// ReliabilityContract lets the call appear inside a constrained execution region on the
	/// promise that it neither corrupts state nor fails. SecurityCritical keeps transparent code
	/// from calling it directly.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// Round trip: for a pointer p, e = EncodePointer(p) and then DecodePointer(e) == p within the
	/// same process. e itself must never be dereferenced. SuppressUnmanagedCodeSecurity skips the
	/// per-call stack walk for unmanaged-code permission on runtimes that enforce code access
	/// security.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// The MSVC runtime routine that reports an invalid parameter without detail. It does not
	/// return to its caller, so code placed after a call to it never runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// PreserveSig keeps the signature exactly as written, so the native return value comes back
	/// untouched instead of being turned into an exception. MethodCodeType.Native states that the
	/// body is native code. The same pairing recurs on most declarations below. A null or dangling
	/// Prop* goes straight through unchecked.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Prop* CopyProp(Prop* prop);

	/// <summary>
	/// SetPropNumber and SetPropInteger are separate entry points, not overloads. The method the
	/// caller picks decides which native routine runs: SetPropNumber(p, 3) compiles and sends 3.0,
	/// because the int widens to double at the call site.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPropNumber(Prop* prop, double value);

	/// <summary>
	/// An int argument is passed unchanged. A long or double value has to be cast down explicitly,
	/// and (int)3.9 truncates to 3 before the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPropInteger(Prop* prop, int value);

	/// <summary>
	/// Takes storage for a PuntosCalientes and returns a pointer of the same type. That storage is
	/// native memory that the managed garbage collector never frees, so whoever allocated it must
	/// also release it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern PuntosCalientes* CreateHotPointSet(PuntosCalientes* hotPoints);

	/// <summary>
	/// Returns a bare int with no separate error channel. A loop for (i = 0; i &lt; count; i++)
	/// runs zero times for 0 or for any negative value, which gives a natural guard when the result
	/// is used to bound later index calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HotPointCount(PuntosCalientes* hotPoints);

	/// <summary>
	/// result is caller-supplied storage for an elemento_seleccionado_t, and the return value has
	/// the same pointer type. result must be at least as large as the native type, or the callee
	/// writes past it. view and cursor are raw pointers that must stay valid for the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern elemento_seleccionado_t* PickHotPointElement(PuntosCalientes* hotPoints, elemento_seleccionado_t* result, Vista* view, cursor_t* cursor);

	/// <summary>
	/// Same storage-in, pointer-out shape as CreateHotPointSet. The Policara storage must be native
	/// or pinned, because a moving managed object would leave the native side pointing at stale
	/// memory.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Policara* CreatePolicara(Policara* polyface);

	/// <summary>
	/// name is a raw sbyte*, and no length travels with it. The bytes must therefore end with a
	/// zero byte, and a C# string has to be converted first, for example with
	/// Marshal.StringToHGlobalAnsi, whose buffer must then be freed with Marshal.FreeHGlobal.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void AttachPolicaraToDrawing(Policara* polyface, sbyte* name, Dibujo* drawing);

	/// <summary>
	/// Like the other Create methods, it receives the Dibujo storage as its argument and returns a
	/// Dibujo*. The attributes here leave out MethodCodeType.Native, but
	/// MethodImplOptions.Unmanaged still declares an unmanaged implementation.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial Dibujo* CreateDrawing(Dibujo* drawing);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void MergeDrawing(Dibujo* drawing, Dibujo* source);

	/// <summary>
	/// [return: MarshalAs(UnmanagedType.U1)] reads the result as one byte: 0 becomes false and any
	/// nonzero byte, for example 2, becomes true. Without it, bool would be marshaled as a
	/// four-byte value and the upper bytes would be read as garbage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool NewDrawingDocument(Dibujo* drawing);

	/// <summary>
	/// Failure shows up only as a false return, because PreserveSig stops any conversion to an
	/// exception. Callers who ignore the result cannot tell whether the document was destroyed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool DestroyDrawingDocument(Dibujo* drawing);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasDrawingProperty(Dibujo* drawing, sbyte* name);

	/// <summary>
	/// Takes both the Dibujo and an ExportaDXF object. The exporter storage is set up by
	/// OpenDxfExport, which takes a basic_string* path instead of a char pointer, and is torn down
	/// by CloseDxfExport.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ExportDrawingToDxf(Dibujo* drawing, ExportaDXF* exporter);

	/// <summary>
	/// BeginDxfExport and EndDxfExport have identical signatures. Swapping them compiles without
	/// complaint, so the call order rests entirely on the caller.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void BeginDxfExport(Dibujo* drawing, ExportaDXF* exporter);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EndDxfExport(Dibujo* drawing, ExportaDXF* exporter);

	/// <summary>
	/// Unlike OpenDxfExport, the path here is a zero-terminated sbyte* and not a std basic_string.
	/// The same text therefore has to be prepared in two different forms for the two calls.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SaveDrawing(Dibujo* drawing, sbyte* path);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool HasDrawingChanges(Dibujo* drawing);

	/// <summary>
	/// The bool parameter is marshaled as one byte (U1), so true arrives as 1. The PantallaCAD
	/// pointer follows the flag, which is the reverse of the screen-first order of the
	/// SetDrawingScreen methods.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void SetDrawingMode2D(Dibujo* drawing, [MarshalAs(UnmanagedType.U1)] bool mode2D, PantallaCAD* screen);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsDrawingReadOnly(Dibujo* drawing);

	/// <summary>
	/// The drawing-variable family is keyed by a std basic_string name and has one setter per value
	/// type: a Direction*, a basic_string*, a double and an int. Choosing the setter chooses the
	/// native routine, since C# overload resolution plays no part.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingVariableObject(Dibujo* drawing, basic_string* name, Direction* value);

	/// <summary>
	/// Both name and value are pointers to native basic_string objects. They must be fully
	/// constructed native strings, because a managed string or a zeroed buffer of the right size
	/// does not satisfy the std layout.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingVariableFromRef(Dibujo* drawing, basic_string* name, basic_string* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetDrawingVariableDouble(Dibujo* drawing, basic_string* name, double value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingVariableInt(Dibujo* drawing, basic_string* name, int value);

	/// <summary>
	/// The one-byte boolean result lets a caller test for a name before calling GetDrawingVariable
	/// or RemoveDrawingVariable. Nothing on the managed side enforces that order.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasDrawingVariable(Dibujo* drawing, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void RemoveDrawingVariable(Dibujo* drawing, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountDrawingViews(Dibujo* drawing);

	/// <summary>
	/// result is storage for the returned basic_string, and the int index comes last. No managed
	/// range check exists, so an out-of-range index is handled only by whatever the native routine
	/// does with it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern basic_string* GetDrawingVariable(Dibujo* drawing, basic_string* result, int index);

	/// <summary>
	/// Same result-slot shape as GetDrawingVariable. The Vista storage must be sized for the native
	/// type and stay valid for as long as the returned pointer is used.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Vista* CreateDrawingView(Dibujo* drawing, Vista* result, PantallaCAD* screen);

	/// <summary>
	/// The screen-related setters take the Dibujo, then the PantallaCAD, then a single value. The
	/// name and label setters share one signature, so passing the wrong string compiles silently.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingScreenName(Dibujo* drawing, PantallaCAD* screen, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingScreenLabel(Dibujo* drawing, PantallaCAD* screen, basic_string* label);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingScreenView(Dibujo* drawing, PantallaCAD* screen, Vista* view);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AddDrawingLayerName(Dibujo* drawing, basic_string* name);

	/// <summary>
	/// There are two overloads with different arity. Four arguments pick separate width and height
	/// factors and three pick a single factor. ZoomDrawingExtension(d, 2.0, s) therefore calls the
	/// one-factor native routine, not the two-factor one with an implied height.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ZoomDrawingExtension(Dibujo* drawing, double widthFactor, double heightFactor, PantallaCAD* screen);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void ZoomDrawingExtension(Dibujo* drawing, double factor, PantallaCAD* screen);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountDrawingLocalSystems(Dibujo* drawing);

	/// <summary>
	/// Returns a basic_string through caller storage, looked up by an int index.
	/// CountDrawingLocalSystems is the int count declared just above, but the types alone do not
	/// tie the index to that count.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern basic_string* GetDrawingEntityName(Dibujo* drawing, basic_string* result, int index);

	/// <summary>
	/// Returns a raw SistemaLocal*. Nothing converts a missing name into an exception, so the
	/// pointer has to be tested against null before it is dereferenced.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SistemaLocal* GetDrawingLocalSystem(Dibujo* drawing, basic_string* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RemoveDrawingLocalSystem(Dibujo* drawing, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ContainsDrawingName(Dibujo* drawing, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountDrawingMaterials(Dibujo* drawing);

	/// <summary>
	/// Looks up a material by int index. GetDrawingMaterialByCode takes a short code instead, so an
	/// int variable has to be cast, and (short)40000 wraps to -25536 before the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Material* GetDrawingMaterial(Dibujo* drawing, int index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Material* GetDrawingMaterialByCode(Dibujo* drawing, short code);

	/// <summary>
	/// Takes the same int index as GetDrawingMaterial and answers with a one-byte bool. It lets a
	/// caller test a slot without dereferencing a possibly null Material*.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasDrawingMaterial(Dibujo* drawing, int index);

	/// <summary>
	/// The tolerance is a float, so a double argument needs an explicit cast that loses precision:
	/// 0.1 becomes 0.100000001f. The result is a short, so any value above 32767 cannot be
	/// represented.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern short FindDrawingEntity(Dibujo* drawing, int type, int index, float tolerance, basic_string* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short FindDrawingEntityByName(Dibujo* drawing, int type, basic_string* name);

	/// <summary>
	/// Takes a short id, the same width as the results of FindDrawingEntity and
	/// FindDrawingEntityByName, so those results can be passed here without a cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void RemoveDrawingMaterial(Dibujo* drawing, short id);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountDrawingLayers(Dibujo* drawing);

	/// <summary>
	/// Returns a raw sbyte* to native text. Marshal.PtrToStringAnsi copies it up to the first zero
	/// byte. Managed code must not free the pointer with a managed allocator, because it was not
	/// allocated by one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial sbyte* GetDrawingLayerName(Dibujo* drawing, int index);

	/// <summary>
	/// The item calls (has, remove, contains-at, index) all take a zero-terminated sbyte* name.
	/// DrawingContainsItemAt adds an int index and GetDrawingItemIndex returns an int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingHasItem(Dibujo* drawing, sbyte* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingRemoveItem(Dibujo* drawing, sbyte* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingContainsItemAt(Dibujo* drawing, sbyte* name, int index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetDrawingItemIndex(Dibujo* drawing, sbyte* name);

	/// <summary>
	/// The color comes back as a uint, so all 32 bits survive. Reading it into an int turns values
	/// at or above 0x80000000 negative.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial uint GetDrawingCurrentColor(Dibujo* drawing);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ClearDrawingChangeMark(Dibujo* drawing);

	/// <summary>
	/// global is marshaled as one byte, and mask is passed as a raw int whose bits only the native
	/// side interprets.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void SetDrawingEntityReference(Dibujo* drawing, [MarshalAs(UnmanagedType.U1)] bool global, int mask);

	/// <summary>
	/// Both outputs are raw pointers. flag points at one byte, since C# bool is one byte, and
	/// status points at four. Passing &amp;local for each works because locals do not move during
	/// the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void GetDrawingStatus(Dibujo* drawing, bool* flag, int* status);

	/// <summary>
	/// Inserts by Entidad pointer, while the delete, select and deselect calls below identify
	/// entities by a 64-bit long. A caller may therefore need both forms of the same entity.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool InsertDrawingEntity(Dibujo* drawing, Entidad* entity);

	/// <summary>
	/// entity is a long, the same type as the result of GetDrawingLastEntityId and the argument of
	/// GetDrawingEntityById. redraw is a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool DeleteDrawingEntity(Dibujo* drawing, long entity, [MarshalAs(UnmanagedType.U1)] bool redraw);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void SelectDrawingEntity(Dibujo* drawing, long entity);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void DeselectDrawingEntity(Dibujo* drawing, long entity);

	/// <summary>
	/// Takes only the Dibujo, so it acts on the drawing as a whole rather than on one id, unlike
	/// SelectDrawingEntity and DeselectDrawingEntity.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void ClearDrawingSelection(Dibujo* drawing);

	/// <summary>
	/// The layer calls come in two styles: some take a Capa* and some take a zero-terminated sbyte*
	/// name. FindDrawingLayer and GetDrawingActiveLayer return a Capa* that must be tested for null
	/// before use.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingHasLayer(Dibujo* drawing, Capa* layer);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingIsLayerActive(Dibujo* drawing, Capa* layer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Capa* FindDrawingLayer(Dibujo* drawing, sbyte* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Capa* GetDrawingActiveLayer(Dibujo* drawing);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingLayerExists(Dibujo* drawing, sbyte* name);

	/// <summary>
	/// Returns a one-byte bool and takes a one-byte bool visible flag. SetDrawingLayerLocked has
	/// the same shape, so swapping the two calls compiles silently.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetDrawingLayerVisible(Dibujo* drawing, sbyte* name, [MarshalAs(UnmanagedType.U1)] bool visible);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetDrawingLayerLocked(Dibujo* drawing, sbyte* name, [MarshalAs(UnmanagedType.U1)] bool locked);

	/// <summary>
	/// oldName comes before newName. Both are raw zero-terminated sbyte* strings that must stay
	/// valid until the call returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool RenameDrawingLayer(Dibujo* drawing, sbyte* oldName, sbyte* newName);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool SetDrawingColorIndex(Dibujo* drawing, int index);

	/// <summary>
	/// Takes the color as a uint. SetDrawingColorIndex takes an int index, and each reports its
	/// outcome only through its one-byte bool result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool SetDrawingColorRgb(Dibujo* drawing, uint argb);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ApplyDrawingTextStyle(Dibujo* drawing, EstiloTexto* style);

	/// <summary>
	/// Returns a raw EstiloTexto*. DrawingHasTextStyle answers the same name query as a bool and
	/// avoids dereferencing a null result.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern EstiloTexto* FindDrawingTextStyle(Dibujo* drawing, sbyte* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool DrawingHasTextStyle(Dibujo* drawing, sbyte* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void RefreshDrawingScreen(Dibujo* drawing, PantallaCAD* screen);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void RedrawDrawingScreen(Dibujo* drawing, PantallaCAD* screen);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ZoomDrawingExtents(Dibujo* drawing, PantallaCAD* screen);

	/// <summary>
	/// Takes the same PantallaCAD pointer as the refresh, redraw and zoom calls above and answers
	/// with one byte.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool IsDrawingScreenAttached(Dibujo* drawing, PantallaCAD* screen);

	/// <summary>
	/// result is storage for the returned SeleccionEntidades, and mode is the nested
	/// Dibujo.seleccion enum passed by value. Casting an arbitrary int to that enum compiles even
	/// when the value is not a defined member.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern SeleccionEntidades* GetDrawingSelection(Dibujo* drawing, SeleccionEntidades* result, Dibujo.seleccion mode);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void RedrawDrawing(Dibujo* drawing);

	/// <summary>
	/// SetDrawingCoordinates and SetDrawingTransform share the origin-then-direction order.
	/// SetDrawingTransform adds a Transform* as its last argument.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingCoordinates(Dibujo* drawing, Coordinates* origin, Direction* direction);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetDrawingTransform(Dibujo* drawing, Coordinates* origin, Direction* direction, Transform* transform);

	/// <summary>
	/// Passes and returns a Dibujo.tipoCursor by value. The returned value has to be kept by the
	/// caller if it is needed later, because nothing here stores it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial Dibujo.tipoCursor SwapDrawingCursorType(Dibujo* drawing, Dibujo.tipoCursor cursorType);

	/// <summary>
	/// Returns a raw Entidad* for a long id. An id with no entity has no managed error path, so the
	/// result has to be checked for null.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Entidad* GetDrawingEntityById(Dibujo* drawing, long id);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial long GetDrawingLastEntityId(Dibujo* drawing);

	/// <summary>
	/// ReleaseLayerReference and GetLayerReferenceTarget both take a ReferenciaCapa*. Nothing here
	/// blocks a call to GetLayerReferenceTarget on a reference that ReleaseLayerReference has
	/// already processed.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void ReleaseLayerReference(ReferenciaCapa* reference);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Capa* GetLayerReferenceTarget(ReferenciaCapa* reference);

	/// <summary>
	/// coordinates is a flat double buffer with an int count, and no length travels with the
	/// pointer. The buffer must cover every value the native routine reads. Obtaining it through
	/// fixed (double* p = array) pins the array for the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial Polilinea* SetPolylineVertexArray(Polilinea* polyline, int count, double* coordinates);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Modelo3D* CreateModelFromSurface(Superficie* surface);

	/// <summary>
	/// Tests a SeleccionEntidades for a long id and returns one byte, so it can be used before
	/// adding or fetching by position.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SelectionContainsId(SeleccionEntidades* selection, long id);

	/// <summary>
	/// AddSelectionByName returns a ulong while AddSelectionByRef returns an int. Assigning both
	/// results to one variable needs a cast, and a ulong result above int.MaxValue cannot survive
	/// the narrowing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern ulong AddSelectionByName(SeleccionEntidades* selection, sbyte* name, [MarshalAs(UnmanagedType.U1)] bool exact);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int AddSelectionByRef(SeleccionEntidades* selection, basic_string* name, [MarshalAs(UnmanagedType.U1)] bool exact);

	/// <summary>
	/// The count is a ulong, and the positional getters below take a ulong index. A loop for (ulong
	/// i = 0; i &lt; n; i++) visits indexes 0, 1 and 2 for n = 3 without any cast, and none for n =
	/// 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetSelectionCount(SeleccionEntidades* selection);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetSelectionMode(SeleccionEntidades* selection, int mode);

	/// <summary>
	/// The typed getters from here down to GetSelectionCameraCapture share one shape: a
	/// SeleccionEntidades and a ulong index in, a raw typed pointer out. Calling the one that does
	/// not match the element's actual type is not caught on the managed side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Entidad* GetSelectionEntity(SeleccionEntidades* selection, ulong index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GrupoPuntos* GetSelectionPointGroup(SeleccionEntidades* selection, ulong index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Linea* GetSelectionLine(SeleccionEntidades* selection, ulong index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Polilinea* GetSelectionPolyline(SeleccionEntidades* selection, ulong index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Objeto3D* GetSelectionObject3D(SeleccionEntidades* selection, ulong index);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern PuntoControl* GetSelectionControlPoint(SeleccionEntidades* selection, ulong index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TomaCamara* GetSelectionCameraCapture(SeleccionEntidades* selection, ulong index);

	/// <summary>
	/// Takes two SeleccionEntidades pointers and returns one of the same type. Passing the same
	/// pointer as both arguments is not prevented here.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern SeleccionEntidades* MergeSelections(SeleccionEntidades* selection, SeleccionEntidades* other);

	/// <summary>
	/// Nine positional arguments mix a Coordinates*, a double radius, three ints and three doubles.
	/// Swapping width and height, or yaw and roll, compiles without warning, so the argument order
	/// has to be checked by hand.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Foto360* InitPhoto360(Foto360* photo, Coordinates* position, double radius, int width, int height, int quality, double yaw, double pitch, double roll);

	/// <summary>
	/// Takes no arguments and returns a raw GestorMensajes* that later goes to PostMessage. Nothing
	/// managed frees it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern GestorMensajes* CreateMessageManager();

	/// <summary>
	/// message is a zero-terminated sbyte*. The one-byte result is the only signal of whether it
	/// was accepted.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PostMessage(GestorMensajes* manager, sbyte* message);

	/// <summary>
	/// Position and direction come first as pointers, followed by three doubles: horizontal angle,
	/// vertical angle and distance. A call that swaps the two angles compiles silently.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TomaCamara* SetCameraTarget(TomaCamara* camera, Coordinates* position, Direction* direction, double horizontalAngle, double verticalAngle, double distance);

	/// <summary>
	/// The option value is a short. An int such as 70000 needs a cast and wraps to 4464 when cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetCameraOption(TomaCamara* camera, basic_string* name, short value);

	/// <summary>
	/// Unlike SetCameraOption, there is no name argument here, only a result slot for the returned
	/// basic_string.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern basic_string* GetCameraOption(TomaCamara* camera, basic_string* result);

	/// <summary>
	/// command is a zero-terminated sbyte*. The busy and input queries below return one-byte bools
	/// that a caller can test around this call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void ExecuteCommandLine(LineaComandos* commandLine, sbyte* command);

	/// <summary>
	/// Returns a NativeRecordTwo* straight from native memory. It must not be passed to a managed
	/// free routine, and it has to be checked for null.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern NativeRecordTwo* GetCommandLineResult(LineaComandos* commandLine);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsCommandLineBusy(LineaComandos* commandLine);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool HasCommandLineInput(LineaComandos* commandLine);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void ClearCommandLine(LineaComandos* commandLine);

	/// <summary>
	/// Sets both endpoints in one call from two Coordinates pointers and returns a Linea* of the
	/// same type as its first argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Linea* SetLineEndpoints(Linea* line, Coordinates* start, Coordinates* end);

	/// <summary>
	/// Returns a separate Objeto3D* from the one passed in. Each pointer then has its own native
	/// lifetime to manage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Objeto3D* CloneObject3D(Objeto3D* obj);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Modelo3D* GetObject3DModel(Objeto3D* obj);

	/// <summary>
	/// Takes only the Entidad pointer. After the call that pointer should no longer be dereferenced
	/// unless the native side is known to keep the object alive.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void EraseEntity(Entidad* entity);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern int GetEntityColorIndex(Entidad* entity);

	/// <summary>
	/// Takes an Entidad and a ReferenciaCapa and returns a ReferenciaCapa*. The returned pointer
	/// can differ from the one passed in, so it has to be kept separately.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern ReferenciaCapa* SetEntityLayerReference(Entidad* entity, ReferenciaCapa* reference);

	/// <summary>
	/// position is a pointer, while scale and rotation are doubles passed by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetConstantScaleEntity(EntidadConEscalaConstante* entity, Coordinates* position, double scale, double rotation);

	/// <summary>
	/// name and font are std basic_string pointers, and flags is a raw int whose bits only the
	/// native side interprets.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern EstiloTexto* CreateTextStyle(EstiloTexto* style, basic_string* name, basic_string* font, int flags);

	/// <summary>
	/// The result model comes first and the two inputs follow. Passing first as result aliases an
	/// input with the output, which nothing here prevents.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CombineModels(Modelo3D* result, Modelo3D* first, Modelo3D* second);

	/// <summary>
	/// color is a ColorCapa* and visible is a one-byte bool. The returned Capa* has the same type
	/// as the storage passed in.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Capa* CreateLayer(Capa* layer, basic_string* name, ColorCapa* color, [MarshalAs(UnmanagedType.U1)] bool visible);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetMaterialName(Material* material, basic_string* name);

	/// <summary>
	/// The name comes back through caller storage for a basic_string, while SetMaterialName takes a
	/// basic_string pointer in. The two calls do not use the same direction of data flow.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern basic_string* GetMaterialName(Material* material, basic_string* result);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsMaterialTransparent(Material* material);

	/// <summary>
	/// Opacity is a float, so 0.3 passed as a double literal needs the f suffix or a cast. It
	/// arrives as 0.300000012f.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetMaterialOpacity(Material* material, float opacity);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern float GetMaterialOpacity(Material* material);

	/// <summary>
	/// Color goes in and out as a uint, so no bits are lost. The meaning of each byte is left to
	/// the native side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetMaterialColor(Material* material, uint color);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern uint GetMaterialColor(Material* material);

	/// <summary>
	/// The clone calls for ColorCapa, SistemaLocal and Color each take one pointer and return a new
	/// pointer of the same type. Each result then needs its own native cleanup.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern ColorCapa* CloneLayerColor(ColorCapa* color);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SistemaLocal* CloneLocalSystem(SistemaLocal* system);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CountEdges(Aristas* edges);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Color* CloneColor(Color* color);

	/// <summary>
	/// Compares a Color with an int index and returns one byte. The RGB getters below return byte
	/// values from 0 to 255.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ColorEqualsIndex(Color* color, int index);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern byte GetColorRed(Color* color);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern byte GetColorGreen(Color* color);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern byte GetColorBlue(Color* color);

	/// <summary>
	/// Sets the whole color as one uint. GetColorValue reads it back the same way, while
	/// GetColorRed, GetColorGreen and GetColorBlue each return one byte.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetColorValue(Color* color, uint value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetColorValue(Color* color);

	/// <summary>
	/// Uses the same count-plus-flat-double-buffer shape as SetPolylineVertexArray and
	/// SetPolygonVertices. The buffer has to hold every value the native routine reads for count
	/// vertices.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial Cara3D* SetFace3DVertices(Cara3D* face, int count, double* coordinates);

	/// <summary>
	/// Width is a double. SetLineStylePattern takes a ushort, so a pattern such as 0xFFFF fits but
	/// an int above 65535 needs a cast and wraps.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetLineStyleWidth(EstiloLinea* style, double width);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern double GetLineStyleWidth(EstiloLinea* style);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetLineStylePattern(EstiloLinea* style, ushort pattern);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern ushort GetLineStylePattern(EstiloLinea* style);

	/// <summary>
	/// origin and size are passed as a Coordinates* and a Direction*. Passing the two arguments in
	/// the wrong order still compiles, because the types differ only on the native side.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Cubo* CreateCube(Cubo* cube, Coordinates* origin, Direction* size);

	/// <summary>
	/// label is a std basic_string pointer. GetControlPointLabel returns a raw sbyte*, so the label
	/// goes in and comes out in two different string forms.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern PuntoControl* SetControlPointPosition(PuntoControl* point, basic_string* label, Coordinates* position);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern sbyte* GetControlPointLabel(PuntoControl* point);

	/// <summary>
	/// Takes x, y and z as separate doubles plus an int color. CreatePointFromCoords takes a single
	/// Coordinates* and no color argument.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial Punto* CreatePoint3D(Punto* point, double x, double y, double z, int color);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Punto* CreatePointFromCoords(Punto* point, Coordinates* position);

	/// <summary>
	/// Takes no storage argument and returns a new Configuracion*, unlike most Create methods here,
	/// which receive their storage from the caller.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial Configuracion* CreateConfiguration();

	/// <summary>
	/// Element colors use the nested Configuracion.color_elemento enum together with Color
	/// pointers. Element values use Configuracion.valor_elemento with plain ints.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetConfigElementColor(Configuracion* config, Configuracion.color_elemento element, Color* color);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Color* GetConfigElementColor(Configuracion* config, Color* result, Configuracion.color_elemento element);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void SetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element, int value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int GetConfigElementValue(Configuracion* config, Configuracion.valor_elemento element);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial Poligono* SetPolygonVertices(Poligono* polygon, int count, double* coordinates);

	/// <summary>
	/// Takes storage for an EditorDibujo plus the Dibujo and PantallaCAD it is bound to. The Dibujo
	/// and PantallaCAD pointers should stay valid until CloseDrawingEditor has been called.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial EditorDibujo* CreateDrawingEditor(EditorDibujo* editor, Dibujo* drawing, PantallaCAD* screen);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void CloseDrawingEditor(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void SetEditorScreenMode(EditorDibujo* editor, PantallaCAD* screen, [MarshalAs(UnmanagedType.U1)] bool enabled);

	/// <summary>
	/// The key is an int, followed by three one-byte bools for shift, control and alt. Swapping any
	/// two of the bools compiles silently.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void EditorKeyPressed(EditorDibujo* editor, int key, [MarshalAs(UnmanagedType.U1)] bool shift, [MarshalAs(UnmanagedType.U1)] bool control, [MarshalAs(UnmanagedType.U1)] bool alt);

	/// <summary>
	/// CanEditorUndo and CanEditorRedo return one-byte bools that can be checked before
	/// UndoEditorAction or RedoEditorAction. Nothing on the managed side requires the check.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool CanEditorUndo(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool CanEditorRedo(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void UndoEditorAction(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void RedoEditorAction(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void CutEditorSelection(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void CopyEditorSelection(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void PasteEditorClipboard(EditorDibujo* editor);

	/// <summary>
	/// update is the nested EditorDibujo.actualiza_e enum, and value is a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void SetEditorUpdateFlag(EditorDibujo* editor, EditorDibujo.actualiza_e update, [MarshalAs(UnmanagedType.U1)] bool value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool EditorHasCommand(EditorDibujo* editor, sbyte* command);

	/// <summary>
	/// EditorHasCommand and ExecuteEditorCommand take the same zero-terminated sbyte* command. The
	/// first can be used to test a command before running it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ExecuteEditorCommand(EditorDibujo* editor, sbyte* command);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetEditorLayerActive(EditorDibujo* editor, Capa* layer, [MarshalAs(UnmanagedType.U1)] bool active);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsEditorLayerActive(EditorDibujo* editor, Capa* layer);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsEditorNameValid(EditorDibujo* editor, sbyte* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetEditorNameFlags(EditorDibujo* editor, sbyte* name, uint flags);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool RenameEditorItem(EditorDibujo* editor, sbyte* oldName, sbyte* newName);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool RemoveEditorItem(EditorDibujo* editor, sbyte* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool SetEditorColorIndex(EditorDibujo* editor, int index);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool SetEditorColorRgb(EditorDibujo* editor, uint argb);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool InsertEditorEntity(EditorDibujo* editor, Entidad* entity);

	/// <summary>
	/// The FindEditorItem, GetEditorItemIndex, GetEditorItemValue and GetEditorItemName calls share
	/// one shape: a prompt, a one-byte allowEmpty flag, and an output pointer typed bool*, int*,
	/// double* or basic_string*. The one-byte bool return tells whether the output was produced, so
	/// the output should be read only after a true result.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool FindEditorItem(EditorDibujo* editor, sbyte* prompt, [MarshalAs(UnmanagedType.U1)] bool allowEmpty, bool* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool GetEditorItemIndex(EditorDibujo* editor, sbyte* prompt, [MarshalAs(UnmanagedType.U1)] bool allowEmpty, int* result);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetEditorItemValue(EditorDibujo* editor, sbyte* prompt, [MarshalAs(UnmanagedType.U1)] bool allowEmpty, double* result);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetEditorItemName(EditorDibujo* editor, sbyte* prompt, [MarshalAs(UnmanagedType.U1)] bool allowEmpty, basic_string* result);

	/// <summary>
	/// The result slot for the Coordinates comes second, before the prompt, which is a different
	/// order from PickEditorValue. cursor is a cursor_t pointer, and allowEmpty is a one-byte bool.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool PickEditorPoint(EditorDibujo* editor, Coordinates* result, sbyte* prompt, cursor_t* cursor, [MarshalAs(UnmanagedType.U1)] bool allowEmpty);

	/// <summary>
	/// There are two output pointers, an int index and a double value, and each needs storage that
	/// lasts for the whole call. &amp;local is enough for stack variables.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PickEditorValue(EditorDibujo* editor, sbyte* prompt, cursor_t* cursor, int* index, double* value, [MarshalAs(UnmanagedType.U1)] bool allowEmpty);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial cursor_t* GetEditorCursor(EditorDibujo* editor, cursor_t* result);

	/// <summary>
	/// The range, bounds and compare calls all take two prompts and two output locations.
	/// CheckEditorBounds writes BoundsCorner values where the others use Coordinates.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CheckEditorRange(EditorDibujo* editor, sbyte* firstPrompt, sbyte* secondPrompt, Coordinates* first, Coordinates* second);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CheckEditorBounds(EditorDibujo* editor, sbyte* firstPrompt, sbyte* secondPrompt, BoundsCorner* first, BoundsCorner* second);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CompareEditorRange(EditorDibujo* editor, sbyte* firstPrompt, sbyte* secondPrompt, Coordinates* first, Coordinates* second);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CompareEditorValue(EditorDibujo* editor, sbyte* firstPrompt, sbyte* secondPrompt, Coordinates* point, double* value);

	/// <summary>
	/// Writes into a caller-supplied SeleccionEntidades and an int count. The one-byte result is
	/// the only failure signal.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool PickEditorSelection(EditorDibujo* editor, sbyte* prompt, SeleccionEntidades* selection, cursor_t* cursor, int* count);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CountEditorMatches(EditorDibujo* editor, sbyte* prompt, sbyte* filter);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CountEditorSelection(EditorDibujo* editor, sbyte* prompt, SeleccionEntidades* selection);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ClearEditorSelection(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorPanCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorRotationCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool EditorHasVariable(EditorDibujo* editor, basic_string* name);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void RemoveEditorLocalSystem(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetEditorLocalSystem(EditorDibujo* editor, SistemaLocal* system);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern SistemaLocal* GetEditorLocalSystem(EditorDibujo* editor, SistemaLocal* result);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorPointCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorLineCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorPolylineCommand(EditorDibujo* editor, [MarshalAs(UnmanagedType.U1)] bool single, [MarshalAs(UnmanagedType.U1)] bool close);

	/// <summary>
	/// polylines is a Polilinea**, a pointer to pointer storage. The int result has to be read
	/// before the entries behind that pointer are trusted.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetEditorPolylines(EditorDibujo* editor, Polilinea** polylines, [MarshalAs(UnmanagedType.U1)] bool closedOnly, [MarshalAs(UnmanagedType.U1)] bool selectedOnly);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorMergePolylinesNewCommand(EditorDibujo* editor, long polyline, [MarshalAs(UnmanagedType.U1)] bool deleteMerged);

	/// <summary>
	/// Takes two long polyline ids and a one-byte deleteMerged flag. EditorMergePolylinesNewCommand
	/// takes only one id.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorMergePolylinesCommand(EditorDibujo* editor, long polyline, long other, [MarshalAs(UnmanagedType.U1)] bool deleteMerged);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorFace3D3Command(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorFace3D4Command(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorFaceCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorConvertObject3DCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorPlaneCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorPlaneContourCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorParallelPlaneCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorPerpendicularPlaneCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorCubeCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorCubeModelCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorCylinderModelCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorSphereModelCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetEditorNameIndex(EditorDibujo* editor, basic_string* name);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorDeleteCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int EditorMoveCommand(EditorDibujo* editor);

	/// <summary>
	/// The move offsets go in as three doubles: x, y and z. EditorMoveCommand takes no offsets at
	/// all.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorMoveXYZCommand(EditorDibujo* editor, double x, double y, double z);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int EditorCopyCommand(EditorDibujo* editor);

	/// <summary>
	/// Takes a long entity, an int index and two one-byte flags. The two bools sit next to each
	/// other, so swapping onlyOnce and redraw compiles without complaint.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorEditCommand(EditorDibujo* editor, long entity, int index, [MarshalAs(UnmanagedType.U1)] bool onlyOnce, [MarshalAs(UnmanagedType.U1)] bool redraw);

	/// <summary>
	/// There are two overloads, one with a long polyline id and one with only the editor. Passing
	/// an id selects the first, and leaving it out selects the second.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorEditPolylineCommand(EditorDibujo* editor, long polyline);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorEditPolylineCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorInsertPolylineVerticesCommand(EditorDibujo* editor, long polyline, int index);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorInsertProfilePolylineVerticesCommand(EditorDibujo* editor, long polyline);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorEditProfilePolylineVerticesCommand(EditorDibujo* editor, long polyline, int index);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeletePolylineVerticesCommand(EditorDibujo* editor, long polyline);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeletePolylineVertexRangeCommand(EditorDibujo* editor, long polyline);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeletePolylineVertexWindowCommand(EditorDibujo* editor, long polyline);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorEntityExtrusionCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorExtrusionCommand(EditorDibujo* editor, [MarshalAs(UnmanagedType.U1)] bool outwards);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorSplitEdgeCommand(EditorDibujo* editor, int parts);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorSplitFaceCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorJoinVerticesCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorTrimFaceCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorFillHoleCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorFlipNormalsCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeleteModelVertexCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeleteModelEdgeCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorDeleteModelFaceCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorHoleCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorPolylineHoleCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorIsolinesCommand(EditorDibujo* editor);

	/// <summary>
	/// Takes four output locations, two Coordinates and two doubles, plus a one-byte visibleOnly
	/// flag. ValidateEditorBounds has the same parameter list, so the two are easy to swap by
	/// mistake.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetEditorBounds(EditorDibujo* editor, Coordinates* min, Coordinates* max, double* width, double* height, [MarshalAs(UnmanagedType.U1)] bool visibleOnly);

	/// <summary>
	/// The measurement commands for distance, polyline distance and area return doubles.
	/// EditorAngleCommand returns nothing, so its result is not available to the caller.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial double EditorDistanceCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial double EditorPolylineDistanceCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial double EditorAreaCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void EditorAngleCommand(EditorDibujo* editor);

	/// <summary>
	/// Takes a long id and a NativeRecordTwo*, the same pointer type that GetCommandLineResult
	/// returns.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetEditorEntityResult(EditorDibujo* editor, long id, NativeRecordTwo* result);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorPropertiesCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ValidateEditorRange(EditorDibujo* editor, sbyte* firstPrompt, sbyte* secondPrompt, Coordinates* first, Coordinates* second);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ValidateEditorBounds(EditorDibujo* editor, Coordinates* min, Coordinates* max, double* width, double* height, [MarshalAs(UnmanagedType.U1)] bool visibleOnly);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetEditorSelectionMode(EditorDibujo* editor, basic_string* name, basic_string* filter, EditorDibujo.seleccion_e mode);

	/// <summary>
	/// first and last are uint vertex positions, so a negative int passed through an unchecked cast
	/// becomes a very large value: -1 becomes 4294967295.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void MarkEditorEntityVertices(EditorDibujo* editor, long entity, uint first, uint last);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void UnmarkEditorEntityVertices(EditorDibujo* editor, long entity);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool ContainsEditorName(EditorDibujo* editor, basic_string* name, basic_string* value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorZoomWindowCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void SetEditorScale(EditorDibujo* editor, double scale);

	/// <summary>
	/// The two overloads differ in arity. Seven arguments select the double version with x0, x1,
	/// y0, y1, z0, z1 order, and five select the int version with x, y, width, height. The double
	/// version pairs minimum and maximum per axis.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void ZoomEditorWindow(EditorDibujo* editor, double x0, double x1, double y0, double y1, double z0, double z1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void ZoomEditorWindow(EditorDibujo* editor, int x, int y, int width, int height);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorReferencePlaneCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorRotationCentreCommand(EditorDibujo* editor);

	/// <summary>
	/// There are two overloads, one taking a long entity and one without. Which one runs depends
	/// only on whether an id is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorZoomExtensionCommand(EditorDibujo* editor, long entity);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorZoomExtensionCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorExtendPlanesCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorJoinPlanesCommand(EditorDibujo* editor);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorIntersectPlanesCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool EditorCameraPositionCommand(EditorDibujo* editor);

	/// <summary>
	/// Entity property editing is addressed by a long id, an int category or group, an int property
	/// or index and, for lists, an int item. These ints are passed unchecked, so an out-of-range
	/// value is handled only by the native routine.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountEditorEntityCategories(EditorDibujo* editor, long id);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial sbyte* GetEditorEntityCategoryName(EditorDibujo* editor, long id, int category);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial int CountEditorEntityCategoryProperties(EditorDibujo* editor, long id, int category);

	/// <summary>
	/// SetEditorEntityText and TryEditorEntityText have identical signatures. Only the choice of
	/// method, not the argument types, decides which native routine handles the call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetEditorEntityText(EditorDibujo* editor, long id, sbyte* name, sbyte* value);

	/// <summary>
	/// Takes the number as a double*, whereas TryEditorEntityNumber takes a double by value. The
	/// pointer here must point at a live double for the duration of the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool SetEditorEntityNumber(EditorDibujo* editor, long id, sbyte* name, double* value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetEditorEntityProperty(EditorDibujo* editor, long id, int group, int index, Prop* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TryEditorEntityText(EditorDibujo* editor, long id, sbyte* name, sbyte* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool TryEditorEntityInt(EditorDibujo* editor, long id, sbyte* name, int value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool TryEditorEntityNumber(EditorDibujo* editor, long id, sbyte* name, double value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void TryEditorEntityProperty(EditorDibujo* editor, long id, int group, int index, Prop* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int CountEditorEntityEnumValues(EditorDibujo* editor, long id, int category, int property);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial sbyte* GetEditorEntityEnumValue(EditorDibujo* editor, long id, int category, int property, int index);

	/// <summary>
	/// flags is an int* output. The caller provides four bytes of storage, for example &amp;local.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void GetEditorEntityFlags(EditorDibujo* editor, long id, int group, int index, int* flags);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial void SetEditorEntityEnumValue(EditorDibujo* editor, long id, int category, int property, int index);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static partial int CountEditorEntityListItems(EditorDibujo* editor, long id, int category, int property);

	/// <summary>
	/// SetEditorEntityAttribute and ApplyEditorEntityAttribute share one signature, a Prop* value
	/// at a group, index and item position, so choosing the wrong method is not caught.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetEditorEntityAttribute(EditorDibujo* editor, long id, int group, int index, int item, Prop* value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void ApplyEditorEntityAttribute(EditorDibujo* editor, long id, int group, int index, int item, Prop* value);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static partial bool IsEditorInCommand(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void FlushEditor(EditorDibujo* editor);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void DisposeObjectCad(ObjetoCAD* obj);

	/// <summary>
	/// count is a ulong, with a double* coordinate buffer and a uint* color buffer. Both buffers
	/// must cover what the native routine reads for count points, and no length accompanies either
	/// pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern GrupoPuntos* SetPointGroupValues(GrupoPuntos* group, ulong count, double* coordinates, uint* colors);

	/// <summary>
	/// Adds a single point with its color as a uint. SetPointGroupValues sets many points at once
	/// from buffers.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void AddPointToGroup(GrupoPuntos* group, Coordinates* position, uint color);

	/// <summary>
	/// Builds the view in caller storage from two ViewLimit pointers and a ViewSettings pointer,
	/// and returns a Vista* of the same type as that storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern Vista* CreateViewFromRange(Vista* view, ViewLimit* min, ViewLimit* max, ViewSettings* settings);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IsEdgeVisible(Arista* edge);

	/// <summary>
	/// content is a std basic_string pointer, and alignment is the nested
	/// EntidadConTexto.alineacion enum. height and rotation are floats, so double values need
	/// explicit casts.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Texto* CreateText(Texto* text, basic_string* content, Coordinates* position, EntidadConTexto.alineacion alignment, float height, float rotation);

	/// <summary>
	/// SetModelMaterial, SetModelVertex, SetModelLayerIndex and SetModelItem each address a model
	/// entry by int index. SetModelLayerIndex takes a short layer, so larger ints need a cast and
	/// wrap.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetModelMaterial(Modelo3D* model, int index, IntStorage* values);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetModelVertex(Modelo3D* model, int index, EdStorage* values);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetModelBounds(Modelo3D* model, NativeRecordOne* bounds);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void SetModelLayerIndex(Modelo3D* model, int index, short layer);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetModelItem(Modelo3D* model, int index, ModelVertexInfo* info);

	/// <summary>
	/// Returns the item through caller storage in the usual result-slot position, after the
	/// Modelo3D and before the index.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ModelItem* GetModelItem(Modelo3D* model, ModelItem* result, int index);

	/// <summary>
	/// Returns the int size of the storage block that __CxxRegisterExceptionObject and
	/// __CxxUnregisterExceptionObject receive as their storage argument, so that block has to be at
	/// least this many bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int __CxxQueryExceptionSize();

	/// <summary>
	/// Raises a C++ exception from the given object and _s__ThrowInfo type description. It does not
	/// return normally, so code after the call runs only if the exception is caught.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	/// <summary>
	/// Takes a ulong byte count and returns a void*. A null result has to be checked, since nothing
	/// managed reports allocation failure here.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void* AllocateBlock(ulong size);

	/// <summary>
	/// Returns nonzero when the exception described by exceptionPointers is a rethrow. That int is
	/// the rethrow argument later passed to __CxxUnregisterExceptionObject.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __CxxDetectRethrow(void* exceptionPointers);

	/// <summary>
	/// Releases what __CxxRegisterExceptionObject recorded in storage. It takes the same storage
	/// and the rethrow flag from __CxxDetectRethrow, so it must follow a matching register call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __CxxUnregisterExceptionObject(void* storage, int rethrow);

	/// <summary>
	/// Decides whether a C++ exception matches a catch type. It returns an int filter result, and
	/// when buildObject is supplied on a match it builds the caught object there.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal unsafe extern static int __CxxExceptionFilter(void* exceptionObject, void* catchType, int flags, void* buildObject);

	/// <summary>
	/// Runtime support for dynamic_cast. A failed pointer cast (isReference 0) returns null, while
	/// a failed reference cast (isReference nonzero) throws std::bad_cast.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void* __RTDynamicCast(void* instance, int offset, void* sourceType, void* targetType, int isReference);

	/// <summary>
	/// Takes storage for an ExportaDXF and a std basic_string path, and returns the exporter
	/// pointer that ExportDrawingToDxf and the begin and end calls take.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern ExportaDXF* OpenDxfExport(ExportaDXF* exporter, basic_string* path);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void CloseDxfExport(ExportaDXF* exporter);

	/// <summary>
	/// C sqrtf on a float: sqrtf(2f) is about 1.4142135f, and any negative input gives NaN without
	/// throwing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static float sqrtf(float value);

	/// <summary>
	/// Destroys a std::exception_ptr held in the given storage. That storage should not be read as
	/// a live exception_ptr afterwards.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __ExceptionPtrDestroy(void* exceptionPtr);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void delete(void* block, ulong size);

	/// <summary>
	/// Unsized operator delete. As in standard C++, passing null does nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* block);

	/// <summary>
	/// The argument order is source first, then destination, the reverse of __ExceptionPtrCopy and
	/// memmove, where the destination comes first.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal unsafe extern static void __std_exception_copy(__std_exception_data* source, __std_exception_data* destination);

	/// <summary>
	/// Takes a zero-terminated sbyte* and returns nothing. ccc has the same signature, so the two
	/// can be swapped without a compile error.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void ccb(sbyte* message);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal unsafe extern static void ccc(sbyte* message);

	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void ccd();

	/// <summary>
	/// The destination comes first and the source second, as in memmove and unlike
	/// __std_exception_copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __ExceptionPtrCopy(void* destination, void* source);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static partial void* @new(ulong size);

	/// <summary>
	/// Records the exception described by exceptionPointers in storage. The storage must be at
	/// least __CxxQueryExceptionSize() bytes, and each successful call needs a later
	/// __CxxUnregisterExceptionObject on the same storage.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal unsafe extern static int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	/// <summary>
	/// C memmove with the destination first, a ulong byte count, and the destination returned.
	/// Overlap is allowed: moving 8 bytes from p to p + 4 copies correctly where memcpy need not.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal unsafe extern static void* memmove(void* destination, void* source, ulong count);

	/// <summary>
	/// FreeMemorySized takes a ulong size alongside the block, while FreeMemory takes only the
	/// block. The sized form needs the exact size the block was allocated with.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void FreeMemorySized(void* block, ulong size);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void FreeMemory(void* block);

	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __std_exception_destroy(__std_exception_data* data);

	/// <summary>
	/// Takes no arguments and returns an opaque void*. Treat the value only as an identity to
	/// compare, never as an address to read.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// MSVC _cexit runs the exit-time cleanup, including registered exit handlers and stream
	/// flushing, then returns without ending the process. Native state torn down by that cleanup
	/// should not be used afterwards.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal extern static void _cexit();

	/// <summary>
	/// Win32 Sleep in milliseconds. Sleep(0) gives up the rest of the current time slice, and
	/// Sleep(uint.MaxValue), the INFINITE value, blocks the thread forever.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void Sleep(uint milliseconds);

	/// <summary>
	/// C abort ends the process abnormally without running exit handlers, so _cexit-style cleanup
	/// does not happen, and it never returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void abort();

	/// <summary>
	/// Initializes the global cookie that MSVC stack-buffer checks compare against. It has to run
	/// before any function that relies on that cookie starts, or those checks see a mismatch.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Native)]
	internal unsafe static extern void __security_init_cookie();

	/// <summary>
	/// An exception filter: it takes _EXCEPTION_POINTERS and returns an int filter code in the form
	/// SEH uses, where 1 executes the handler, 0 continues the search and -1 resumes execution.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	/// <summary>
	/// std::terminate calls the current terminate handler, which by default calls abort, so this
	/// call does not return.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged, MethodCodeType = MethodCodeType.Native)]
	internal extern static void terminate();
}
