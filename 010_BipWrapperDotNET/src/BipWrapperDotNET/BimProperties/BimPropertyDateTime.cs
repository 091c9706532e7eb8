using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// DateTime Data Type
    /// </summary>
    public class BimPropertyDateTime : BimPropertyGeneric<String>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimPropertyDateTime(IntPtr ptr)
            : base()
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }
    }
}
