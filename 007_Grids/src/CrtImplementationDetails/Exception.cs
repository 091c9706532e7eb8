/*
 * Internal exception type that only forwards a message, an inner exception or serialized state to
 * System.Exception, and adds no data of its own.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class Exception : System.Exception
	{
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			
		}

		public Exception(string message, System.Exception innerException) : base(message, innerException)
		{
			
		}

		public Exception(string message) : base(message)
		{
			
		}
	}
}
