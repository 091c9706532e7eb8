/*
 * Exception type with only a serialization constructor and a parameterless one, so it carries the
 * base default message.
 */
using System.Runtime.Serialization;

namespace CrtImplementationDetails
{
	[System.Serializable]
	internal class OpenMPWithMultipleAppdomainsException : System.Exception
	{
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
