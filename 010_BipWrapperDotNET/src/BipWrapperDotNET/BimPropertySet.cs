using System;
using System.Linq;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Group of Properties
    /// </summary>
    public partial class BimPropertySet : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ptr">The native pointer</param>
        public BimPropertySet(IntPtr ptr)
        {
            // This wraps a pointer that belongs elsewhere, and _isPtrOwner is false to mark that
            // this wrapper is not its owner.
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }

        unsafe public BimPropertySet()
        {
            // The set is created here, so this instance owns it and _isPtrOwner is true.
            IntPtr ptrBimPropset = (IntPtr)Wrapper2.wcBimPropertySetNew();

            _nativePtr = ptrBimPropset;
            _isPtrOwner = true;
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
        /// It inserts a new Bim Property to the set
        /// </summary>
        /// <param name="prop">BimProperty to insert</param>
        unsafe public void Add(BimProperty prop)
        {
            // Only the native pointer of prop is passed, and prop keeps its own ownership flag and
            // Dispose.
            Wellemex.BIM.BimProperty* ptr_prop = (Wellemex.BIM.BimProperty*)(prop.GetNativePtr()).ToPointer();
            // This calls push_front while BimObjectProperties.Add calls push_back, so do not
            // assume both collections add at the same end.
            Wrapper2.wcBimPropertySet_push_front((Wellemex.Collections.NativePropertyList*)(_nativePtr).ToPointer(), ptr_prop);
        }

        /// <summary>
        /// It gets a Bim Property from the set
        /// </summary>
        /// <param name="index">index at the set</param>
        /// <returns>The BimProperty</returns>
        public unsafe BimProperty this[int index]
        {
            get
            {
                //get
                return Get(index);
            }

            // The element at index is overwritten in place. The index is cast to uint, so -1
            // becomes 4294967295, and a null value throws at GetNativePtr.
            set
            {
                //set
                Wellemex.BIM.BimProperty* ptr_at = Wrapper2.wcBimPropertySetVec_at((Wellemex.Collections.NativePropertyList*)(_nativePtr).ToPointer(), (uint)index);
                Wellemex.BIM.BimProperty* ptr_prop = (Wellemex.BIM.BimProperty*)(value.GetNativePtr()).ToPointer();
                Wrapper2.wcBimProperttVecAssign(ptr_at, ptr_prop);
            }
        }


        #region IDisponsable

        /// <summary>
        /// Destructor
        /// </summary>
        ~BimPropertySet()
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
            // true comes from Dispose() and false from the finalizer, which picks the matching
            // release path.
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
            GC.SuppressFinalize(this);
        }

        #endregion // IDisposable

        #region Protected_Members;

        protected IntPtr _nativePtr; //Native Pointer
        protected bool _isPtrOwner; //The object must delete the memory?

        #endregion
    }
}
