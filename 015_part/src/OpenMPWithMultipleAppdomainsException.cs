/*
 * Exception with no message parameter, so a newly built instance carries the default
 * System.Exception message; the serialization constructor restores whatever state was saved.
 */
using System;
using System.Runtime.Serialization;

#pragma warning disable 1570, 1584, 1591

namespace CrtImplementationDetails
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException
      : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
    : base()
    {
    }
    }
}
