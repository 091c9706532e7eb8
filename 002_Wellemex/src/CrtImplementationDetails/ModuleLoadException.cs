/*
 * Defines exception types for a module that fails to load, plus a general-purpose one in the same
 * namespace. ModuleLoadExceptionHandlerException extends ModuleLoadException with a second, nested
 * exception kept beside the primary InnerException. It keeps that nested exception across
 * serialization under one shared key and prints both in one framed report.
 */
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[System.Serializable]
	internal class Exception : System.Exception
	{
		protected Exception(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public Exception(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		public Exception(string message)
			: base(message)
		{
		}
	}

	[System.Serializable]
	internal class ModuleLoadException : System.Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}

	[System.Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders: 0 is the runtime type, 1 the message, 2 the primary (inner) exception text
		/// and 3 the nested exception text, with each exception framed by start and end markers.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception _nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The key must match the one written in GetObjectData, or GetValue throws while
			// deserializing.
			NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public System.Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		public override string ToString()
		{
			// A missing inner or nested exception becomes an empty string rather than null, so
			// string.Format still fills all four slots; with no nested exception, the nested block
			// prints empty between its markers.
			string inner = InnerException != null ? InnerException.ToString() : string.Empty;
			string nested = NestedException != null ? NestedException.ToString() : string.Empty;
			object[] args = new object[4];
			args[0] = GetType();
			args[1] = Message ?? string.Empty;
			args[2] = inner ?? string.Empty;
			args[3] = nested ?? string.Empty;
			return string.Format(formatString, args);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(System.Exception));
		}
	}
}
