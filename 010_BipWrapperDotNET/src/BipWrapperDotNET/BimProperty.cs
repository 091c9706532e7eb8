using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Class that implements a Bim Property
    /// </summary>
    public abstract partial class BimProperty : IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimProperty()
        {
        }

        /// <summary>
        /// Get a pointer to the native structure
        /// </summary>
        /// <returns></returns>
        public IntPtr GetNativePtr()
        {
            return _nativePtr;
        }

        #region IDisponsable

        /// <summary>
        /// Destructor
        /// </summary>
        ~BimProperty()
        {
            Dispose(false);
        }

        private void ReleaseOnDispose()
        {
            // Only an owning wrapper deletes the native property, and a borrowed pointer is left
            // to its owner. The field is cleared in both cases.
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    // The second argument differs from the reader and writer classes but is the
                    // same in both release paths here, so keep them identical.
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 8208ul);
                }
            }

            _nativePtr = IntPtr.Zero;
        }

        private void ReleaseOnFinalize()
        {
            if (_isPtrOwner && _nativePtr != IntPtr.Zero)
            {
                unsafe
                {
                    Wrapper2.NativeDelete((_nativePtr).ToPointer(), 8208ul);
                }
            }

            _nativePtr = IntPtr.Zero;
        }

        /// <summary>
        /// Reclaim Memory
        /// </summary>
        /// <param name="disposing">Managed Resources (Interface Method)</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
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
            // Dispose(true) runs first and the finalizer is suppressed afterwards, so the native
            // property is released at most once.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion // IDisposable

        #region Protected_Members;

        protected IntPtr _nativePtr; //Native Pointer
        /// <summary>
        /// The base constructor sets neither field, so they start as IntPtr.Zero and false. Nothing
        /// is deleted unless a derived class sets both fields.
        /// </summary>
        protected bool _isPtrOwner; //The object must delete the memory?

        #endregion

        #region Name_and_Value_Related

        /// <summary>
        /// BimProperty Name
        /// </summary>
        unsafe public String Name
        {
            get
            {
                return Wrapper2.wcGetBimPropertyName((sbyte*)(_nativePtr).ToPointer());
            }
        }

        /// <summary>
        /// Get the generic value
        /// </summary>
        public Object ValueGeneric
        {
            get
            {
                return this.GetValueGeneric();
            }
        }

        /// <summary>
        /// Get the value. If the type is wrong throws an InvalidCastException. 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected T GetValue<T>()
        {
            Object objValue = this.GetValueGeneric();
            // Only an exact type match is accepted. A boxed int read with GetValue<long>() throws,
            // and so does GetValue<object>() for a string value. A null value throws
            // NullReferenceException at GetType.
            if (typeof(T) == objValue.GetType())
            {
                return (T)objValue;
            }
            else
            {
                throw new System.InvalidCastException("BimProperty value (" + objValue.GetType().FullName + ") is not of given type: " + typeof(T).FullName);
            }
        }

        /// <summary>
        /// Set the value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        protected void SetValue<T>(T value)
        {
            // There is no type check on write: any T goes straight to SetValueGeneric.
            this.SetValueGeneric(value);
        }
        #endregion
    }
}
