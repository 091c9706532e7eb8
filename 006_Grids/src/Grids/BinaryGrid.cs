/*
 * Wraps a native binary height grid behind a disposable managed object that holds a raw pointer to
 * it and a flag saying whether this object created it. The allocating constructors reserve a
 * fixed-size native block, construct the grid in place, and free the block if construction throws.
 * The wrapping constructor and GrabNativePtr leave the flag false. Every other method reads the
 * stored pointer, casts it to the native grid type and forwards to a Module1 function, turning
 * managed enums and progress indicators into their native forms. The static Resample overloads
 * fill a freshly built empty grid and return it, or dispose it and return null when the native
 * call reports failure.
 */
using Wellemex.Wrappers.Grids.Conditionals;
using Wellemex.Wrappers.Grids.Region;
using Wellemex.Wrappers.IO;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids
{
    public partial class BinaryGrid : IDisposable
    {
        //
        // Attibutes
        //
        protected IntPtr   _NativeBinaryGrid;
        /// <summary>
        /// True only when this instance allocated the native grid in one of its allocating
        /// constructors. The IntPtr constructor and GrabNativePtr set it to false, so anything that
        /// releases the grid based on this flag leaves foreign or handed-off pointers alone.
        /// </summary>
        protected bool _IsPtrOwner;

        
        //
        // BuiltIn-Methods
        //
        //
        // Access to the internal pointer
        //
        public IntPtr GetNativePtr() { return _NativeBinaryGrid; }
        //
        // Grab ownership: Get the managed pointer and set is owner false.
        //
        public IntPtr GrabNativePtr()
        {
            // The flag is cleared before the pointer is returned, so from here on the caller is
            // responsible for the native grid. This object still keeps the pointer and can still
            // operate on it.
            _IsPtrOwner = false;
            return _NativeBinaryGrid;
        }

        //
        // Getters
        //

        //
        // UndefinedHeight
        //
        public double UndefinedHeight()
        {
            unsafe
            {
                // Reads a module-level value and never touches _NativeBinaryGrid. It returns the
                // same number for every instance, including one whose pointer is zero.
                return Module1.UndefinedHeight;
            }
        }

        // 
        // Build-in methods
        //
        //
        // Build a grid, performing memory allocation and using a calculated endXY
        //
        public BinaryGrid(double originX, double originY, double deltaX, double deltaY, double lastX, double lastY)
        {
            unsafe
            {
                // Reserves 1176 bytes of native memory for the grid object. The catch block below
                // frees it with the same size.
                BinaryGridNative* nativePtr = (BinaryGridNative*)Module1.NativeNew(1176);
                BinaryGridNative* result = null;
                try
                {
                    // If the allocation returns null, Construct is skipped and result stays null.
                    // The wrapper then holds IntPtr.Zero while _IsPtrOwner is still set to true.
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, originX, originY, deltaX, deltaY, lastX, lastY);
                }
                catch
                {
                    // When Construct throws, the raw block is freed before the exception is
                    // rethrown, so a failed construction does not keep the 1176 bytes. The bare
                    // throw preserves the original stack trace.
                    Module1.NativeDelete(nativePtr, 1176);
                    throw;
                }
                // Stores the pointer returned by Construct rather than nativePtr itself, so
                // whatever the native constructor hands back becomes the grid this object works
                // on.
                _NativeBinaryGrid = new IntPtr(result);
                _IsPtrOwner = true;
            }
        }
        //
        // Build a grid, performing memory allocation
        //
        public BinaryGrid(double originX, double originY, double deltaX, double deltaY, UInt32 width, UInt32 height)
        {

            unsafe
            {
                BinaryGridNative* nativePtr = (BinaryGridNative*)Module1.NativeNew(1176);
                BinaryGridNative* result = null;
                try
                {
                    // Same allocate, construct and free-on-throw sequence as the constructor
                    // above. Here the extent is given as a column and row count instead of end
                    // coordinates.
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr, originX, originY, deltaX, deltaY,
                                                    width, height);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 1176);
                    throw;
                }
                _NativeBinaryGrid = new IntPtr(result);
                _IsPtrOwner = true;
            }
        }
        //
        // Wrap an existing grid pointer without taking ownership
        //
        public BinaryGrid(IntPtr ptr)
        {
            _NativeBinaryGrid = ptr;
            _IsPtrOwner = false;
        }
        //
        // Empty constructor
        //
        public unsafe BinaryGrid() 
        {
            // A base constructor body runs before the derived one, so an UndoableBinaryGrid
            // returns here with no native allocation. It is left with the default IntPtr.Zero and
            // _IsPtrOwner false, and the derived constructor is expected to supply the grid.
            if (this is UndoableBinaryGrid) return; // it builds its own native grid
            unsafe
            {
                BinaryGridNative* nativePtr = (BinaryGridNative*)Module1.NativeNew(1176);
                BinaryGridNative* result = null;
                try
                {
                    // Constructs an empty native grid with no geometry. Resample relies on this as
                    // the target that the native resampling fills in.
                    if (nativePtr != null)
                        result = Module1.Construct(nativePtr);
                }
                catch
                {
                    Module1.NativeDelete(nativePtr, 1176);
                    throw;
                }

                _NativeBinaryGrid = new IntPtr(result);
                _IsPtrOwner = true;
            }
        } 

        /// <summary>
        /// This method has the same meaning as building a new BinaryGrid.
        /// </summary>
        public void Build(double originX, double originY, double deltaX, double deltaY,
                             UInt32 width, UInt32 height)
        {
            unsafe
            {
                // Re-initialises the already existing native grid in place with the given origin,
                // cell size and dimensions. No memory is allocated and _IsPtrOwner is unchanged.
                Module1.Build((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), originX, originY, deltaX, deltaY,
                                    width, height);
            }
        }

        //
        // Methods
        //
        //
        // Roundedorigin
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RoundedOrigin()
        {
            unsafe
            {
                // The native bool result is marshalled as a single byte, as the U1 return
                // attribute declares.
                return Module1.RoundOrigin((BinaryGridNative*)_NativeBinaryGrid.ToPointer());
            }
        }

        //
        // Resize the Grid
        //
        public void Resize(BinaryGrid fromGrid,double deltaX, double deltaY)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                // The other grid's private field is read directly, so a null fromGrid throws
                // NullReferenceException before any native call is made.
                BinaryGridNative* fromGridPtr = (BinaryGridNative*) fromGrid._NativeBinaryGrid.ToPointer();

                Module1.Resize((BinaryGridNative*)gridPtr, fromGridPtr, deltaX, deltaY);
            }
        }

        //
        // Public build-in types
        //
        public enum FILE_FORMATS : Int32
        {
            MDE = 0,
            MLL = 1,
            MDX = 2
        };
        /// <summary>
        /// Converted to NativeMergeCriteria by a plain numeric cast, so these values (0 replace, 1
        /// max, 2 min) must line up with the native enum value for value.
        /// </summary>
        public enum MERGE_CRITERIA : Int32
        {
            kReplace = 0,
            kMax = 1,
            kMin = 2
        };

        //
        // Merge with criteria
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Merge(BinaryGrid otherGrid, MERGE_CRITERIA criteria)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                BinaryGridNative* otherGridPtr = (BinaryGridNative*) otherGrid._NativeBinaryGrid.ToPointer();

                // Passes this grid first and the other grid second, with the caller's criteria
                // cast straight to its native counterpart.
                return Module1.Merge((BinaryGridNative*)gridPtr, otherGridPtr, (BinaryGridNative.NativeMergeCriteria)criteria);
            }
        }
        //
        // Merge
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Merge(BinaryGrid otherGrid)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                BinaryGridNative* otherGridPtr = (BinaryGridNative*) otherGrid._NativeBinaryGrid.ToPointer();

                // Without a criteria argument the merge uses kReplace. This gives the same result
                // as calling the overload above with MERGE_CRITERIA.kReplace.
                return Module1.Merge((BinaryGridNative*)gridPtr, otherGridPtr, BinaryGridNative.NativeMergeCriteria.kReplace);
            }
        }

        //
        // Merge between two grids with criteria
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Merge(BinaryGrid gridA, BinaryGrid gridB, MERGE_CRITERIA criteria)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                BinaryGridNative* gridAPtr = (BinaryGridNative*) gridA._NativeBinaryGrid.ToPointer();
                BinaryGridNative* gridBPtr = (BinaryGridNative*) gridB._NativeBinaryGrid.ToPointer();

                // The native three-grid overload receives this grid, then gridA, then gridB. Any
                // of the three being null throws NullReferenceException on the field access above.
                return Module1.Merge((BinaryGridNative*)gridPtr, gridAPtr, gridBPtr, (BinaryGridNative.NativeMergeCriteria)criteria);
            }
        }
        //
        // Merge between two grids
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Merge(BinaryGrid gridA, BinaryGrid gridB)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                BinaryGridNative* gridAPtr = (BinaryGridNative*) gridA._NativeBinaryGrid.ToPointer();
                BinaryGridNative* gridBPtr = (BinaryGridNative*) gridB._NativeBinaryGrid.ToPointer();

                // Defaults to kReplace, like the two-argument overload without criteria.
                return Module1.Merge((BinaryGridNative*)gridPtr, gridAPtr, gridBPtr, BinaryGridNative.NativeMergeCriteria.kReplace);
            }
        }

        //
        // Remove some region
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveRegion(double minX, double minY, double maxX, double maxY)
        {
            // Delegates to the five-argument overload, passing null as the last argument.
            return RemoveRegion(minX, minY, maxX, maxY, null);
        }
        //
        // Remove contour
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveContour(double[] contourXY)
        {
            // Delegates to the two-argument overload with null as the second argument.
            return RemoveContour(contourXY, null);
        }

        //
        // Statistical operations
        //
        public long ValidCellsCount() { unsafe { return Module1.ValidCellsCount((BinaryGridNative*) _NativeBinaryGrid.ToPointer()); } }
        /// <summary>
        /// These four statistics are read-only calls that pass the stored pointer straight through
        /// and return the native result unchanged.
        /// </summary>
        public long ValidHeightsCount() { unsafe { return Module1.ValidHeightsCount((BinaryGridNative*)_NativeBinaryGrid.ToPointer()); } }
        public double Area2D() { unsafe { return Module1.Area2D((BinaryGridNative*) _NativeBinaryGrid.ToPointer()); } }
        public double Area3D() { unsafe { return Module1.Area3D((BinaryGridNative*)_NativeBinaryGrid.ToPointer()); } }

        //
        // Set height to a given coordinates
        //
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetHeight(double x, double y, double z)
        {
            unsafe
            {
                // The comparison with false simply turns the native result into a managed bool.
                return Module1.SetHeight((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), x, y, z) != false;
            }
        }

        //
        // Filter heights
        //
        public uint FilterHeights(double minHeight, double maxHeight)
        {
            unsafe
            {
                // Returns the unsigned count reported by the native filter for the given height
                // range.
                return Module1.FilterHeights((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), minHeight, maxHeight);
            }
        }

        //
        // Filter heights
        //
        public void SetHeightsLessThan(double tresholdHeight, double newHeight)
        {
            unsafe
            {
                // Forwards the threshold and the replacement height unchanged; the comparison
                // itself is done natively.
                Module1.SetHeightsLessThan((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), tresholdHeight, newHeight);
            }
        }

        //
        // Filter heights
        //
        public void SetHeightsGreaterThan(double tresholdHeight, double newHeight)
        {
            unsafe
            {
                Module1.SetHeightsGreaterThan((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), tresholdHeight, newHeight);
            }
        }

        //
        // Fill heights with another grid
        //
        public void FillUndefinedHeights(BinaryGrid grid)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                BinaryGridNative* otherGridPtr = (BinaryGridNative*)grid._NativeBinaryGrid.ToPointer();
                // The other grid's pointer is read directly from its field, so a null grid throws
                // before reaching native code.
                Module1.FillUndefinedHeights((BinaryGridNative*)gridPtr, otherGridPtr);
            }
        }

        //
        // Repair
        //
        public UInt32 RemoveIsolatedVertices()
        {
            unsafe
            {
                // Returns the native count as an unsigned 32-bit value.
                return Module1.RemoveIsolatedVertices((BinaryGridNative*)_NativeBinaryGrid.ToPointer());
            }
        }

        //
        // Remove peaks
        //
        public uint RemovePeaks(UInt32 radius, double treshold, UInt32 iterations, ProgressIndicator progressIndicator)
        {

            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Non managed interop between
                ProgressNative* nativeProgress;
                // A null indicator becomes a null native progress pointer. Otherwise the
                // indicator's own native pointer is passed as is, without creating a new native
                // object.
                if (progressIndicator != null)
                {
                    IntPtr ptr = progressIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // Radius, threshold and iteration count are forwarded unchanged, together with the
                // resolved progress pointer.
                return Module1.RemovePeaks((BinaryGridNative*)gridPtr, radius, treshold, iterations, nativeProgress);
            }
        }
        public uint RemovePeaks(UInt32 radius, double treshold, UInt32 iterations)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Same as the full overload but with no progress reporting.
                return Module1.RemovePeaks((BinaryGridNative*)gridPtr, radius, treshold, iterations, (ProgressNative*)null);
            }
        }
        public uint RemovePeaks(UInt32 radius, double treshold)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Runs a single iteration: for example, RemovePeaks(3, 0.5) becomes radius 3,
                // threshold 0.5, 1 iteration, no progress.
                return Module1.RemovePeaks((BinaryGridNative*)gridPtr, radius, treshold, 1, (ProgressNative*)null);
            }
        }
        public uint RemovePeaks(double treshold, UInt32 iterations)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Uses radius 1 with the caller's iteration count.
                return Module1.RemovePeaks((BinaryGridNative*)gridPtr, 1, treshold, iterations, (ProgressNative*)null);
            }
        }
        public uint RemovePeaks(double treshold)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Uses radius 1 and a single iteration, so RemovePeaks(t) equals RemovePeaks(1, t,
                // 1).
                return Module1.RemovePeaks((BinaryGridNative*)gridPtr, 1, treshold, 1, (ProgressNative*)null);
            }
        }

        //
        // Smothing
        //
        public enum SMOOTH_FILTER : int
        {
            /// <summary>
            /// Cast by value to NativeSmoothFilter, so 0, 1 and 2 must match the native enum.
            /// </summary>
            kNone     = 0,
            kOnlyCut  = 1,
            kOnlyFill = 2
        };
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Smooth(UInt32 radius, UInt32 iterations, SMOOTH_FILTER filter, ProgressIndicator progressIndicator)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Non managed interop between
                ProgressNative* nativeProgress;
                if (progressIndicator != null)
                {
                    IntPtr ptr = progressIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // Same null-to-null progress conversion as in RemovePeaks, followed by the numeric
                // cast of the filter.
                return Module1.Smooth((BinaryGridNative*)gridPtr, radius, iterations, (BinaryGridNative.NativeSmoothFilter)filter, nativeProgress);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Smooth(UInt32 radius, UInt32 iterations, ProgressIndicator progressIndicator)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Non managed interop between
                ProgressNative* nativeProgress;
                if (progressIndicator != null)
                {
                    IntPtr ptr = progressIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // Overloads without a filter argument always pass kNone.
                return Module1.Smooth((BinaryGridNative*)gridPtr, radius, iterations, BinaryGridNative.NativeSmoothFilter.kNone, nativeProgress);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Smooth(UInt32 radius, UInt32 iterations)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Same as above with no progress reporting.
                return Module1.Smooth((BinaryGridNative*)gridPtr, radius, iterations, BinaryGridNative.NativeSmoothFilter.kNone, (ProgressNative*) null);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Smooth(UInt32 radius)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Runs a single iteration with the given radius.
                return Module1.Smooth((BinaryGridNative*)gridPtr, radius, 1, BinaryGridNative.NativeSmoothFilter.kNone, (ProgressNative*) null);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Smooth()
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Uses radius 1, one iteration, no filter and no progress, so Smooth() equals
                // Smooth(1, 1).
                return Module1.Smooth((BinaryGridNative*)gridPtr, 1, 1, BinaryGridNative.NativeSmoothFilter.kNone, (ProgressNative*) null);
            }
        }


        //
        // Fill holes
        //
        public int FillHoles(ProgressIndicator progressIndicator)
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Non managed interop between
                ProgressNative* nativeProgress;
                if (progressIndicator != null)
                {
                    IntPtr ptr = progressIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // The native result is cast to int before it is returned.
                return (int)Module1.FillHoles((BinaryGridNative*)gridPtr, nativeProgress);
            }
        }
        public int FillHoles()
        {
            unsafe
            {
                void* gridPtr = _NativeBinaryGrid.ToPointer();

                // Same as the overload above, with a null progress pointer.
                return (int)Module1.FillHoles((BinaryGridNative*)gridPtr, (ProgressNative*) null);
            }
        }

        //
        // Heights by contour
        //
        public enum CONTOUR_OPERATION : int
        {
            /// <summary>
            /// Each value selects how heights inside the contour are replaced; the numbering 0 to 4
            /// is what crosses to native code.
            /// </summary>
            kSetToFixHeight = 0, // Set the heights to fix height
            kSetToMinHeight = 1, // Set the heights to min height
            kSetToMaxHeight = 2, // Set the heights to max height
            kSetToAvgHeight = 3, // Set the heights to average height
            kMakeRegularSurface = 4 // Set the heights to match a regular surface
        };
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetHeightsInContour(double[] contour, CONTOUR_OPERATION operation)
        {
            // Delegates to the three-argument overload, passing 0 as the third argument.
            return SetHeightsInContour(contour, operation, 0);
        }

        //
        // Offset heights
        //
        public void OffsetHeight(double offset)
        {
            unsafe
            {
                // Offsetting runs with no progress pointer.
                Module1.OffsetHeights((BinaryGridNative*)_NativeBinaryGrid.ToPointer(), offset, (ProgressNative*)null);
            }
        }

        //
        // Increase contour of another grid
        //
        public void IncreaseContour(BinaryGrid grid)
        {
            // Non managed interop between
            unsafe
            {
                // Tsss, no copies to do, so easy :D
                void* gridPtr = _NativeBinaryGrid.ToPointer();
                // Reads the other grid's pointer directly, so a null argument throws before the
                // native call.
                BinaryGridNative* otherGridPtr = (BinaryGridNative*) grid._NativeBinaryGrid.ToPointer();

                // Passes this grid first and the other grid second.
                Module1.IncreaseContour((BinaryGridNative*)gridPtr, otherGridPtr);
            }
        }

        //
        // Scale heights
        //
        public void ScaleHeights(double scaleFactor)
        {
            unsafe
            {
                // The scale factor goes unchanged to native code.
                Module1.ScaleHeights((BinaryGridNative*) _NativeBinaryGrid.ToPointer(), scaleFactor);
            }
        }

        //
        // Static methods
        //
        //
        // Resample method given coordinates
        //
        public static BinaryGrid Resample(BinaryGrid gridToResample, 
                                             double newOriginX, double newOriginY, double newDeltaX, double newDeltaY,
                                             double newEndX, double newEndY)
        {
            // The target is built with the parameterless constructor, which yields an owning,
            // empty native grid. ResampleEndXY then writes the result into it.
            BinaryGrid newGrid = new BinaryGrid();
            unsafe
            {
                BinaryGridNative* newGridPtr = (BinaryGridNative*) newGrid._NativeBinaryGrid.ToPointer();
                // The grid to resample is only read through its pointer here; the output goes into
                // newGridPtr.
                if (Module1.ResampleEndXY((BinaryGridNative*) gridToResample._NativeBinaryGrid.ToPointer(),
                                                newOriginX, newOriginY, newDeltaX, newDeltaY, newEndX, newEndY,
                                                newGridPtr, (ProgressNative*)null))
                    return newGrid;
            }

            // When resampling reports false, the empty target is disposed so its native grid is
            // released through the normal Dispose path, and null is returned.
            newGrid?.Dispose();
            return null;
        }
        //
        // Resample method given size
        //
        public static BinaryGrid Resample(BinaryGrid gridToResample,
                                             double newOriginX, double newOriginY, double newDeltaX, double newDeltaY,
                                             UInt32 newWidth, UInt32 newHeight)
        {
            BinaryGrid newGrid = new BinaryGrid();
            unsafe
            {
                BinaryGridNative* newGridPtr = (BinaryGridNative*)newGrid._NativeBinaryGrid.ToPointer();
                // Same flow as the end-coordinate overload, but the new extent is given as width
                // and height through ResampleDims.
                if (Module1.ResampleDims((BinaryGridNative*)gridToResample._NativeBinaryGrid.ToPointer(),
                                                newOriginX, newOriginY, newDeltaX, newDeltaY, newWidth, newHeight,
                                                newGridPtr, (ProgressNative*)null))
                    return newGrid;
            }

            newGrid?.Dispose();
            return null;
        }

        //
        // Resample method given coordinates
        //
        public static BinaryGrid Resample(BinaryGrid gridToResample,
                                             double newOriginX, double newOriginY, double newDeltaX, double newDeltaY,
                                             double newEndX, double newEndY,
                                             ProgressIndicator progresIndicator)
        {
            // Same flow as the progress-free end-coordinate overload, with the caller's progress
            // indicator resolved to a native pointer.
            BinaryGrid newGrid = new BinaryGrid();
            unsafe
            {
                BinaryGridNative* newGridPtr = (BinaryGridNative*)newGrid._NativeBinaryGrid.ToPointer();

                // Non managed interop
                ProgressNative* nativeProgress;
                if (progresIndicator != null)
                {
                    IntPtr ptr = progresIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // Returns the filled grid on success; on failure it falls through to dispose it
                // and return null.
                if (Module1.ResampleEndXY((BinaryGridNative*)gridToResample._NativeBinaryGrid.ToPointer(),
                                                newOriginX, newOriginY, newDeltaX, newDeltaY, newEndX, newEndY,
                                                newGridPtr, nativeProgress))
                    return newGrid;
            }

            newGrid?.Dispose();
            return null;
        }
        //
        // Resample method given size
        //
        public static BinaryGrid Resample(BinaryGrid gridToResample,
                                            double newOriginX, double newOriginY, double newDeltaX, double newDeltaY,
                                            UInt32 newWidth, UInt32 newHeight,
                                            ProgressIndicator progresIndicator)
        {
            // Size-based overload with progress reporting; it follows the same create, resample,
            // dispose-on-failure sequence.
            BinaryGrid newGrid = new BinaryGrid();
            unsafe
            {
                BinaryGridNative* newGridPtr = (BinaryGridNative*)newGrid._NativeBinaryGrid.ToPointer();

                // Non managed interop between
                ProgressNative* nativeProgress;
                if (progresIndicator != null)
                {
                    IntPtr ptr = progresIndicator.GetNativePtr();
                    nativeProgress = (ProgressNative*)ptr.ToPointer();
                }
                else
                    nativeProgress = null;

                // On success the caller receives the new grid and must dispose it.
                if (Module1.ResampleDims((BinaryGridNative*)gridToResample._NativeBinaryGrid.ToPointer(),
                                                newOriginX, newOriginY, newDeltaX, newDeltaY, newWidth, newHeight,
                                                newGridPtr, nativeProgress))
                    return newGrid;
            }

            newGrid?.Dispose();
            return null;
        }

        //
        // Destructor
        //
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // unsafe_Dispose runs only for explicit disposal. A call with disposing false releases
            // nothing here.
            if (disposing) unsafe_Dispose();
        }

        //
        // Dispose operation
        //
        public void Dispose()
        {
            // Runs the release through the virtual overload, so subclasses can extend it, and then
            // tells the garbage collector not to finalize this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
