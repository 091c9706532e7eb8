/*
 * Wraps a native undoable binary grid so managed code can create one, step back and forth through
 * its change history, and be told when an edit starts and ends. Every constructor follows the same
 * order. It requests a 1248-byte native block, builds the native grid in it, stores the result in
 * the inherited _NativeBinaryGrid, and then registers two managed callbacks that raise
 * EditionBegins and EditionEnds. The undo and redo members pass straight through to native calls
 * on that pointer, and Dispose runs native teardown before the base class cleanup. The second
 * namespace holds serializable exception types, one of which keeps and prints a nested exception
 * beside the primary one.
 */
using Wellemex.Wrappers.IO;
using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;

namespace Wellemex.Wrappers.Grids {
    /// <summary>
    /// It is a binary grid that remembers all the edittions that where done
    /// on it. Thus, it can undo any chage.
    /// A change of the grid has the following sequence:
    /// - EditionBegins Event.
    /// - Grid change
    /// - EditionEnds Event.
    /// </summary>
    public partial class UndoableBinaryGrid : BinaryGrid {

        /// <summary>
        /// Holds the delegate whose function pointer is handed to native code for edit starts.
        /// Marshal.GetFunctionPointerForDelegate does not keep the delegate alive, so this field
        /// must live as long as the native grid. Without it the garbage collector could reclaim the
        /// delegate while native code can still call through the pointer.
        /// </summary>
        private GridEditionDelegate editionBegin;
        /// <summary>
        /// Same role as editionBegin, but for the edit-end callback; it must also outlive the
        /// native grid.
        /// </summary>
        private GridEditionDelegate editionEnd;

        /// <summary>
        /// Target of the edit-start callback registered in every constructor. It copies the handler
        /// list to a local before the null check, so a handler removed on another thread between
        /// the check and the call cannot turn the call into a null invocation. Because it is
        /// protected, a subclass can also raise the event directly.
        /// </summary>
        protected void OnEditionBegins(GridEditionEventArgs args) {
            GridEditionEventHandler changed = this.EditionBegins;
            if (changed != null) {
                changed(this, args);
            }
        }

        /// <summary>
        /// Mirror of OnEditionBegins for EditionEnds, reached through the edit-end callback. It
        /// uses the same local copy before the null check.
        /// </summary>
        protected void OnEditionEnds(GridEditionEventArgs args) {
            GridEditionEventHandler changed = this.EditionEnds;
            if (changed != null) {
                changed(this, args);
            }
        }

        /// <summary>
        /// Raised with the args that OnEditionBegins receives. Nothing happens if no handler is
        /// attached.
        /// </summary>
        public event GridEditionEventHandler EditionBegins;

        /// <summary>
        /// Raised with the args that OnEditionEnds receives. A subscriber pairs it with
        /// EditionBegins for the same edit.
        /// </summary>
        public event GridEditionEventHandler EditionEnds;

        /// <summary>
        /// Builds a grid from an origin, a cell spacing and last coordinates, keeping up to
        /// maxUndoSteps steps. maxUndoSteps is cast to uint without a check, so a negative value
        /// wraps; for example -1 becomes 4294967295.
        /// </summary>
        public unsafe UndoableBinaryGrid(double originX, double originY,
        double deltaX, double deltaY,
        double lastX, double lastY, int maxUndoSteps) {
            // Set to true only once the native grid exists and both callbacks are registered. The
            // finally block reads it to decide whether to tear down.
            bool created = false;
            try {
                // The size requested here, 1248, must match the size passed to NativeDelete in the
                // catch below and in every other constructor.
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    // If the request returns null, no native grid is built and a null pointer is
                    // stored.
                    if (buffer != null) {
                        // The native create call builds the grid inside buffer. The pointer it
                        // returns, not buffer itself, is what gets stored.
                        ptrnative = Module1.create_purenativeUndoableBinaryGrid(
                          buffer,
                          originX,
                          originY,
                          deltaX,
                          deltaY,
                          lastX,
                          lastY,
                          (uint)maxUndoSteps);
                    } else {
                        ptrnative = null;
                    }
                    // This is the field the base class and every method here cast back to the
                    // native pointer for their calls.
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    // Only a failure while building the native grid reaches this point. The block
                    // goes back with the same 1248 size and the exception is rethrown unchanged,
                    // so the outer finally still sees created as false.
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                // Callbacks are registered only after _NativeBinaryGrid is set, because both
                // registration calls cast that field back to the native pointer.
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                // The pointer stays valid only while editionBegin holds the delegate.
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                // The same tag read from Module1.EditionHandlerTag goes with both the begin and
                // the end registration.
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                // Reached only if the native build and both registrations finished without
                // throwing.
                created = true;
            }
            finally {
                // Any exception thrown after the try began leaves created false.
                // base.Dispose(true) then runs the base cleanup before the exception continues to
                // the caller.
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Same steps as the constructor above, with the undo history fixed at 10 steps.
        /// </summary>
        public unsafe UndoableBinaryGrid(double originX, double originY,
        double deltaX, double deltaY,
        double lastX, double lastY) {
            bool created = false;
            try {
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGrid(
                          buffer,
                          originX,
                          originY,
                          deltaX,
                          deltaY,
                          lastX,
                          lastY,
                          10);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Passes width and height as unsigned integers where the first two constructors pass lastX
        /// and lastY. The order of setup steps is unchanged, and the same unchecked uint cast
        /// applies to maxUndoSteps.
        /// </summary>
        public unsafe UndoableBinaryGrid(double originX, double originY,
        double deltaX, double deltaY,
        uint width, uint height, int maxUndoSteps) {
            bool created = false;
            try {
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGrid(
                          buffer,
                          originX,
                          originY,
                          deltaX,
                          deltaY,
                          width,
                          height,
                          (uint)maxUndoSteps);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Width-and-height form with the undo history fixed at 10 steps.
        /// </summary>
        public unsafe UndoableBinaryGrid(double originX, double originY,
        double deltaX, double deltaY,
        uint width, uint height) {
            bool created = false;
            try {
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGrid(
                          buffer,
                          originX,
                          originY,
                          deltaX,
                          deltaY,
                          width,
                          height,
                          10);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Puts undo tracking around an existing grid's native data instead of building it from
        /// coordinates. The native pointer is taken through grid.GrabNativePtr before any block is
        /// requested. A null grid therefore throws NullReferenceException there, and the finally
        /// then calls base.Dispose(true).
        /// </summary>
        public unsafe UndoableBinaryGrid(BinaryGrid grid, int maxUndoSteps) {
            bool created = false;
            try {
                IntPtr ptr = grid.GrabNativePtr();
                // This pointer is handed to the native create call, which builds the undoable grid
                // around it.
                var ptrgrid = (BinaryGridNative*)ptr.ToPointer();
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGridFromAlreadyCreatedGrid(
                          buffer,
                          ptrgrid, (uint)maxUndoSteps);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Existing-grid form with the undo history fixed at 10 steps. A null grid fails the same
        /// way as in the constructor above.
        /// </summary>
        public unsafe UndoableBinaryGrid(BinaryGrid grid) {
            bool created = false;
            try {
                IntPtr ptr = grid.GrabNativePtr();
                var ptrgrid = (BinaryGridNative*)ptr.ToPointer();
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGridFromAlreadyCreatedGrid(
                          buffer,
                          ptrgrid, 10);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates the grid with no coordinates given, keeping maxUndoSteps steps. A negative count
        /// wraps in the uint cast, as above.
        /// </summary>
        public unsafe UndoableBinaryGrid(int maxUndoSteps) {
            bool created = false;
            try {
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGridWithoutCoordinates(
                          buffer,
                          (uint)maxUndoSteps);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Parameterless form that gives no coordinates and uses 10 undo steps.
        /// </summary>
        public unsafe UndoableBinaryGrid() {
            bool created = false;
            try {
                var buffer = (UndoableBinaryGridNative*)Module1.NativeNew(1248ul);
                try {
                    UndoableBinaryGridNative* ptrnative;
                    if (buffer != null) {
                        ptrnative = Module1.create_purenativeUndoableBinaryGridWithoutCoordinates(
                          buffer,
                          10);
                    } else {
                        ptrnative = null;
                    }
                    this._NativeBinaryGrid = new IntPtr(ptrnative);
                } catch {
                    Module1.NativeDelete(buffer, 1248ul);
                    throw;
                }
                this.editionBegin = new GridEditionDelegate(OnEditionBegins);
                IntPtr beginPointer = Marshal.GetFunctionPointerForDelegate(this.editionBegin);
                long handlerTag = Module1.EditionHandlerTag;
                Module1.UndoableBinaryGridSetHandlerSetEditionBegins((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, beginPointer.ToPointer());
                this.editionEnd = new GridEditionDelegate(OnEditionEnds);
                IntPtr endPointer = Marshal.GetFunctionPointerForDelegate(this.editionEnd);
                Module1.UndoableBinaryGridSetHandlerSetEditionEnds((UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer(), handlerTag, endPointer.ToPointer());
                created = true;
            }
            finally {
                if (!created) {
                    // Something failed
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Returns the native answer on whether a step can be undone. The return attribute
        /// describes the bool as a one-byte value for interop.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CanUndo() {
            return Module1.UndoableBinaryGridCanUndo(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// Redo counterpart of CanUndo, also returned as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool CanRedo() {
            return Module1.UndoableBinaryGridCanRedo(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// Reverts one step in native code and returns the native result. Nothing here checks
        /// CanUndo first, so callers go by the returned bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Undo() {
            return Module1.UndoableBinaryGridUndo(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// Reapplies one undone step in native code and returns the native result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool Redo() {
            return Module1.UndoableBinaryGridRedo(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// Forwards to the native undo-all call. Unlike Undo, it returns no result.
        /// </summary>
        unsafe public void UndoAll() {
            Module1.UndoableBinaryGridUndoAll(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// Forwards to the native redo-all call and returns nothing.
        /// </summary>
        unsafe public void RedoAll() {
            Module1.UndoableBinaryGridRedoAll(
              (UndoableBinaryGridNative*)this._NativeBinaryGrid.ToPointer());
        }

        /// <summary>
        /// When disposing is true, native teardown runs through Destruct, and base.Dispose(true)
        /// follows in a finally so the base cleanup still happens if Destruct throws. The attribute
        /// lets corrupted-state exceptions raised in native code reach this method, so that finally
        /// still runs. On the finalizer path only base.Dispose(false) runs, and Destruct is
        /// skipped.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    this.Destruct();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// Holds four public unsigned 32-bit fields rather than properties. It is the argument type
    /// passed to both edit events.
    /// </summary>
    public class GridEditionEventArgs : EventArgs {
        public UInt32 FromX;
        public UInt32 FromY;
        public UInt32 Width;
        public UInt32 Height;
    }
}

namespace CrtImplementationDetails {
    /// <summary>OpenMP application consists of single appdomain.</summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception {
        /// <summary>
        /// Serialization constructor that restores state through the base class only, because this
        /// type adds no fields.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {

        }

        public OpenMPWithMultipleAppdomainsException() {
        }
    }

    /// <summary>
    /// Because this type is named Exception, the plain name inside this namespace refers to it.
    /// That is why the code writes System.Exception wherever it means the framework type.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception {
        /// <summary>
        /// Serialization constructor that adds no state of its own.
        /// </summary>
        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {

        }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException) {

        }


        public Exception(string message)
            : base(message) {

        }
    }

    [Serializable]
    internal class ModuleLoadException : System.Exception {
        /// <summary>
        /// Public constant text kept on the type; it is not used by any constructor shown here.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {

        }

        public ModuleLoadException(string message, System.Exception innerException)
            : base(message, innerException) {

        }


        public ModuleLoadException(string message)
            : base(message) {

        }
    }

    /// <summary>
    /// Keeps a second exception beside InnerException, so that a primary failure and one raised
    /// afterwards travel together. Both are printed by ToString and both survive serialization.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException {
        private System.Exception nestedException;
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
            // Reads the value that GetObjectData stores under the same key, so the two key strings
            // must stay identical.
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
            : base(message, innerException) {
            // The nested exception may be null; ToString then prints an empty nested section.
            this.NestedException = nestedException;
        }

        public System.Exception NestedException {
            get { return this.nestedException; }
            set { this.nestedException = value; }
        }

        /// <summary>
        /// Fills formatString with the runtime type, Message, and the full text of the inner and
        /// nested exceptions, using empty text for any that is null. For example, message "m" with
        /// no inner exception and a nested one gives the type and "m" on one line, an empty primary
        /// section, and then the nested exception's text between its markers.
        /// </summary>
        public override string ToString() {
            string inner;
            string nested;

            if (this.InnerException != null) {
                inner = this.InnerException.ToString();
            } else {
                inner = string.Empty;
            }

            if (this.NestedException != null) {
                nested = this.NestedException.ToString();
            } else {
                nested = string.Empty;
            }

            var args = new object[4];
            args[0] = this.GetType();
            // Message is replaced by empty text if null, so string.Format never receives a null
            // argument.
            args[1] = this.Message ?? string.Empty;
            args[2] = inner ?? string.Empty;
            args[3] = nested ?? string.Empty;
            return string.Format(formatString, args);
        }

        [System.Security.SecurityCritical]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }
    }
}
