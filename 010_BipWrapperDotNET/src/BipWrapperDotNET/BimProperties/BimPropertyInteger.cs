using System;

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Integer Data Type
    /// </summary>
    public class BimPropertyInteger : BimPropertyGeneric<int>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BimPropertyInteger(IntPtr ptr)
            : base()
        {
            this._nativePtr = ptr;
            this._isPtrOwner = false;
        }
    }
}
