/*
 * Exception with a fixed message for rejected grid region parameters; it takes no arguments.
 */
using System;

namespace Wellemex.Wrappers.Grids.Region
{
    public class InvalidGridRegionParametersException : Exception
    {
        public InvalidGridRegionParametersException() : base("Given region paramEters were not valid")
        {
        }
    }
}
