using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// String Data Type
    /// </summary>
    public class BimPropertyString : BimPropertyGeneric<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimPropertyString(IntPtr ptr)
            : base()
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }
    }
}
