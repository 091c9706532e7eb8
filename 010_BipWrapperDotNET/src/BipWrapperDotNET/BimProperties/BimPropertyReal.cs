using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Real Data Type
    /// </summary>
    public class BimPropertyReal : BimPropertyGeneric<double>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimPropertyReal(IntPtr ptr)
            : base()
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }
    }
}
