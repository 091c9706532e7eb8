using System;
using System.Linq;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Property Set instance
    /// </summary>
    public partial class BimObjectProperties : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        unsafe public BimObjectProperties()
        {
            // There is no _isPtrOwner field here, unlike BimPropertySet, and the pointer always
            // comes from this one allocation.
            IntPtr ptrObjProps = (IntPtr)Wrapper2.wcBimObjPropertiesNew();
            _nativePtr = ptrObjProps;
        }

        /// <summary>
        /// Gets a pointer to the native structure
        /// </summary>
        /// <returns>The pointer</returns>
        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        /// <summary>
        /// It inserts a new property set
        /// </summary>
        /// <param name="pset">Property set to insert</param>
        unsafe public void Add(BimPropertySet pset)
        {
            // Only the native pointer of pset is handed over, and pset stays a separate wrapper
            // with its own Dispose.
            Wellemex.BIM.BimPropertySet* ptr_pset = (Wellemex.BIM.BimPropertySet*)(pset.GetNativePtr()).ToPointer();
            Wrapper2.wcBimObjProperties_push_back((Wellemex.Collections.NativePropertySetList*)(_nativePtr).ToPointer(), ptr_pset);
        }

        /// <summary>
        /// It remove a property from the set
        /// </summary>
        /// <param name="index">Index at the set</param>
        unsafe public void Remove(int index)
        {
            // The index is cast to uint and exactly one element is erased, so an index of -1
            // reaches native code as 4294967295.
            Wrapper2.wcBimObjProperties_erase((Wellemex.Collections.NativePropertySetList*)(_nativePtr).ToPointer(), (uint)index, (uint)1);
        }

        /// <summary>
        /// It gets/sets a BimPropertySet from a specific index
        /// </summary>
        /// <param name="index">index at the set</param>
        /// <returns>The BimProperty</returns>
        public unsafe BimPropertySet this[int index]
        {
            get
            {
                //get
                return Get(index);
            }

            // The setter overwrites the existing slot at index rather than inserting. A null value
            // throws NullReferenceException at GetNativePtr before any native call.
            set
            {
                //set
                Wellemex.BIM.BimPropertySet* ptr_at = Wrapper2.wcBimObjPropertiesVec_at((Wellemex.Collections.NativePropertySetList*)(_nativePtr).ToPointer(), (uint)index);
                Wellemex.BIM.BimPropertySet* ptr_supp_set = (Wellemex.BIM.BimPropertySet*)(value.GetNativePtr()).ToPointer();
                Wrapper2.wcBimObjPropVecAssign(ptr_at, ptr_supp_set);
            }
        }


        #region IDisponsable

        /// <summary>
        /// Destructor
        /// </summary>
        ~BimObjectProperties()
        {
            Dispose(false);
        }

        /// <summary>
        /// Reclaim Memory
        /// </summary>
        /// <param name="disposing">Managed Resources (Interface Method)</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // disposing is true only when called from Dispose() and false only when called from
            // the finalizer.
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                //Unmanaged Resources
                ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// Release Memory
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after the release, so the finalizer never runs
            // Dispose(false) on an already released instance.
            GC.SuppressFinalize(this);
        }

        #endregion // IDisposable

        #region Protected_Members;

        protected IntPtr _nativePtr; //Native Pointer

        #endregion
    }
}
