/*
 * Groups one grid check with its conditions and takes over their disposal. Disposing with
 * disposing set disposes the check and every non-null condition, then nulls both fields so a
 * repeated Dispose does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Wellemex.Wrappers.Grids.Conditionals
{
    public class GridCheckData : IDisposable
    {
        //
        // Attributes
        //
        protected IGridCheck         _check;
        /// <summary>
        /// May be null or hold null entries; both are skipped at disposal.
        /// </summary>
        protected GridCheckCondition[] _conditions;

        //
        // Built-in methods
        //
        public GridCheckData(IGridCheck check, GridCheckCondition[] conditions)
        {
            _check          = check;
            _conditions     = conditions;
        }

        private void unsafe_DisposeFinalize()
        {
            if (_check != null)
            {
                _check.Dispose();
                _check = null;
            }

            if (_conditions != null)
            {
                foreach (IDisposable disp in _conditions)
                    if (disp != null) disp.Dispose();
                _conditions = null;
            }
        }

        //
        // Access public data
        //
        public IGridCheck Check
        {
            get { return _check; }
        }
        public GridCheckCondition[] Conditions
        {
            get { return _conditions; }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false nothing is touched, so the check and conditions are released
            // only through an explicit Dispose.
            if (disposing) unsafe_DisposeFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
