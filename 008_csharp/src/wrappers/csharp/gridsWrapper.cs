/*
 * Wraps native grid objects in managed classes that each hold a raw pointer in _nativePtr.
 * ViewParameters allocates and constructs a 144-byte native block through Module1, exposes the
 * double at its start, and frees it on Dispose. PyramidGrid hands its pointer, cast to
 * NativePyramidGrid*, to Module1 functions for queries, undo/redo and edits. It raises three
 * events by copying the delegate fields before invoking them. The event argument classes only
 * carry data to handlers.
 */
namespace Wellemex.Wrappers.Grids
{
using Wellemex.Wrappers.IO;


using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class ViewParameters : IDisposable
{
    /// <summary>
    /// Points to the 144-byte native block; it is zero after releaseMem runs, or when NativeNew
    /// returned null.
    /// </summary>
    protected IntPtr _nativePtr;

    public IntPtr GetNativePtr() { return _nativePtr; }

    /// <summary>
    /// Allocation and construction are separate steps, so the finally block frees the raw memory
    /// only when ConstructViewParams throws. The flag is set after both branches finish. A null
    /// allocation skips construction and leaves _nativePtr at zero.
    /// </summary>
    unsafe public ViewParameters() {
          IntPtr tempPtr = IntPtr.Zero;
          {
                  void* allocMem = Module1.NativeNew(sizeof(byte) * 144);
                  bool isAllocExceptionSafe = false;
                  void* tempPtrm = null;
                  try {
                    if (allocMem != null) {
                      tempPtrm = Module1.ConstructViewParams((NativeViewParams*)allocMem);
                      isAllocExceptionSafe = true;
                    } else {
                      tempPtrm = null;
                      isAllocExceptionSafe = true;
                    }
                  }
                  finally {
                    if (!isAllocExceptionSafe) {
                      Module1.NativeDelete(allocMem, sizeof(byte) * 144);
                    }
                  }
                  tempPtr = new IntPtr(tempPtrm);
        }
        _nativePtr = tempPtr;
    }


    /// <summary>
    /// Frees the block with the same 144-byte size used when it was allocated. It then resets the
    /// pointer to zero, so the object no longer refers to the freed block.
    /// </summary>
    unsafe void releaseMem() {
        void* nativePtrTemp = _nativePtr.ToPointer();
        Module1.NativeDelete(nativePtrTemp, sizeof(byte) * 144);
        _nativePtr = IntPtr.Zero;
    }


    /// <summary>
    /// Reads and writes the double at offset 0 of the native block without checking the pointer. It
    /// is usable only between construction and Dispose.
    /// </summary>
    public unsafe double EyePosX { get { return *(double*)(_nativePtr.ToPointer()); } set { *(double*)(_nativePtr.ToPointer()) = value; } }


    /// <summary>
    /// Only the disposing path frees the native block; a call with false does nothing.
    /// </summary>
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            releaseMem();

        }
    }

    public void Dispose() {
        // This object will be cleaned up by the Dispose method.
        // Therefore, you should call GC.SupressFinalize to
        // take this object off the finalization queue
        // and prevent finalization code for this object
        // from executing a second time.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}


/// <summary>
/// Carries a token, a stamp and a list of block identifiers, each a tuple of three ints.
/// </summary>
public class ViewUpdatedEventArgs {

    public int Token;

    public int Stamp;

    public List<System.Tuple<int, int, int>> VisibleBlocks;
}
public class XYZCoords {
    public double X;
    public double Y;
    public double Z;
}
/// <summary>
/// Carries one block's results as two-dimensional arrays of vertices, normals, orientations and
/// slopes, tagged with the same token and stamp fields as the view event.
/// </summary>
public class BlockComputedEventArgs {
    public int Token;
    public int Stamp;
    public System.Tuple<int, int, int> BlockID;
    public XYZCoords[,] Vertices;
    public XYZCoords[,] Normals;
    public int[,] Orientations;
    public double[,] Slopes;
}


public partial class PyramidGrid : IDisposable {
      /// <summary>
      /// Every native call in this class passes this pointer after casting it to
      /// NativePyramidGrid*.
      /// </summary>
      protected IntPtr _nativePtr;

    // Define the event handlers.
    private ViewUpdatedEventHandler _viewUpdated;

    private BlockComputedEventHandler _blockComputed;

    private ChangedEventHandler _changed;

    private Action _action;
    /// <summary>
    /// The delegate field is copied to a local before the null check. A handler removed on another
    /// thread between the check and the call then cannot cause a null invocation.
    /// </summary>
    protected void OnViewUpdated(ViewUpdatedEventArgs args) {
      ViewUpdatedEventHandler ViewUpdated = _viewUpdated;
      if (ViewUpdated != null) {
             ViewUpdated(this, args);
      }
    }
    protected void OnBlockComputed(BlockComputedEventArgs args) {
      BlockComputedEventHandler BlockComputed = _blockComputed;
      if (BlockComputed != null) {
             BlockComputed(this, args);
      }
    }
    protected void OnChanged() {
      ChangedEventHandler Changed = _changed;
      if (Changed != null) {
             Changed(this);
      }
    }

    /// <summary>
    /// Returns the native BlockNodes value unchanged, as a uint.
    /// </summary>
    public static uint BlockSize() { return Module1.BlockNodes; }
    /// <summary>
    /// Returns the fixed value -9999.0 on every call.
    /// </summary>
    public static double UndefinedHeight() { return -9999.0; }

    public enum FILE_FORMATS {
         kMDE = 0,
         kMLL = 1,
         kMDX = 2,
         kPIRAM = 255
    }

    public enum CONTOUR_OPERATION {
        kSetToFixHeight = 0,
        kSetToMinHeight = 1,
        kSetToMaxHeight = 2,
        kSetToAvgHeight = 3,
        kMakeRegularSurface = 4
    }

    /// <summary>
    /// Synchronized locks the instance during add and remove, so concurrent subscriptions do not
    /// overwrite each other. Combine and Remove return new delegates, so a snapshot already taken
    /// by a raise method stays unchanged.
    /// </summary>
    public event ViewUpdatedEventHandler ViewUpdated {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add { _viewUpdated = (ViewUpdatedEventHandler)Delegate.Combine(_viewUpdated, value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove { _viewUpdated = (ViewUpdatedEventHandler)Delegate.Remove(_viewUpdated, value); }
    }
    /// <summary>
    /// Unlike OnViewUpdated, this lets the caller choose the sender passed to handlers.
    /// </summary>
    protected void raise_ViewUpdated(Object sender, ViewUpdatedEventArgs args) {
      ViewUpdatedEventHandler _ViewUpdated = _viewUpdated;
      if (_ViewUpdated != null) {
             _ViewUpdated(sender, args);
      }
    }
    public event BlockComputedEventHandler BlockComputed {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add { _blockComputed = (BlockComputedEventHandler)Delegate.Combine(_blockComputed, value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove { _blockComputed = (BlockComputedEventHandler)Delegate.Remove(_blockComputed, value); }
    }
    protected void raise_BlockComputed(Object sender, BlockComputedEventArgs args) {
      BlockComputedEventHandler _BlockComputed = _blockComputed;
      if (_BlockComputed != null) {
             _BlockComputed(sender, args);
      }
    }
    public event ChangedEventHandler Changed {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add { _changed = (ChangedEventHandler)Delegate.Combine(_changed, value);
      }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove { _changed = (ChangedEventHandler)Delegate.Remove(_changed, value); }
    }
    protected void raise_Changed(Object sender) {
      ChangedEventHandler _Changed = _changed;
      if (_Changed != null) {
        _Changed(sender);
      }
    }
    public IntPtr GetNativePtr() { return _nativePtr; }

    // grid properties
    public BinaryGrid GetBinaryGrid() {
      unsafe {
        // Builds a new BinaryGrid around the returned pointer on each call. A null native result
        // yields null instead of a wrapper.
        NativeBinaryGrid* _ret0 = Module1._getMDEGrid((NativePyramidGrid*)_nativePtr.ToPointer());
        if (_ret0 != null) {
          IntPtr tmp = new IntPtr(_ret0);
          return new BinaryGrid(tmp);
        } else
          return null;
      }
    }
    public double Area2D() {
      unsafe { return Module1._area2D((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public double Area3D() {
      unsafe { return Module1._area3D((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public double MaxSlope() {
      unsafe { return Module1._maxSlope((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public int Width() {
      unsafe { return (int)Module1._getWidth((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public int Height() {
      unsafe { return (int)Module1._getHeight((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public double XDelta() {
      unsafe { return Module1._getXDelta((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public double YDelta() {
      unsafe { return Module1._getYDelta((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public int Levels() {
      unsafe { return (int)Module1._getLevels((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    /// <summary>
    /// The level is cast to uint, so a negative level such as -1 reaches the native side as
    /// 4294967295.
    /// </summary>
    public int BlockCountX(int level) {
      unsafe { return (int)Module1._getBlockCountX((NativePyramidGrid*)_nativePtr.ToPointer(), (uint)level); }
    }
    public int BlockCountY(int level) {
      unsafe { return (int)Module1._getBlockCountY((NativePyramidGrid*)_nativePtr.ToPointer(), (uint)level); }
    }

    /// <summary>
    /// The bool is marshalled as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool CanUndo() {
      unsafe { return Module1._canUndo((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool CanRedo() {
      unsafe { return Module1._canRedo((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Undo() {
      unsafe { return Module1._undo((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Redo() {
      unsafe { return Module1._redo((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    /// <summary>
    /// Returns nothing, so callers must use CanUndo or CanRedo to learn the resulting state.
    /// </summary>
    public void UndoAll() {
      unsafe { Module1._undoAll((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }
    public void RedoAll() {
      unsafe { Module1._redoAll((NativePyramidGrid*)_nativePtr.ToPointer()); }
    }

    // Contour editing interface
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetHeightsInContour(double[] contour, CONTOUR_OPERATION operation) { return SetHeightsInContour(contour, operation, 0d); }

    // Advanced grid editing
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Merge(BinaryGrid otherGrid) {
      // Passes the other grid's native pointer straight through; otherGrid must not be null, since
      // GetNativePtr is called on it.
      unsafe {
        NativeBinaryGrid* ptr1;
        IntPtr tmp1 = otherGrid.GetNativePtr();
        ptr1 = (NativeBinaryGrid*)tmp1.ToPointer();
        return Module1._merge((NativePyramidGrid*)_nativePtr.ToPointer(), ptr1);
    } }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool OffsetHeight(double offset) {
        return OffsetHeight (offset, null); }    // The default call, without interrupt and progress
    [return: MarshalAs(UnmanagedType.U1)]
    public bool OffsetHeight(double offset, ProgressIndicator progressIndicator) {
      unsafe {
        // With no indicator, a null native pointer is passed so the native call runs without
        // progress reporting.
        NativeProgressIndicator* ptr1 = (NativeProgressIndicator*)0;
        if(progressIndicator != null) {
          IntPtr tmp1 = progressIndicator.GetNativePtr();
          ptr1 = (NativeProgressIndicator*)tmp1.ToPointer();
        }
        return Module1._offsetHeight((NativePyramidGrid*)_nativePtr.ToPointer(), offset, ptr1);
      }
    }

    /// <summary>
    /// Calls _destructor only on the disposing path; a call with false does nothing.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            _destructor();

        }
    }

    //Implement IDisposable.
    public void Dispose() {
        // This object will be cleaned up by the Dispose method.
        // Therefore, you should call GC.SupressFinalize to
        // take this object off the finalization queue
        // and prevent finalization code for this object
        // from executing a second time.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
};

} // end namespace
