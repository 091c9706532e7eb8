using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Boolean Data Type
    /// </summary>
    public class BimPropertyBoolean : BimPropertyGeneric<bool>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimPropertyBoolean(IntPtr ptr)
            : base()
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }
    }
}
