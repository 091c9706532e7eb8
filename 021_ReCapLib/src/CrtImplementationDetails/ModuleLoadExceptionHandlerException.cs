/*
 * Extends the module-load exception with a second, nested exception carried alongside the inner
 * one. The nested exception survives serialization through a named entry that GetObjectData writes
 * and the serialization constructor reads back. ToString lays out the type, the message, the inner
 * exception and the nested exception in one block using the format string.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the entry written under the same key in GetObjectData, so the two key strings
			// must stay identical.
			this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nested)
			: base(message, innerException)
		{
			this.NestedException = nested;
		}

		public Exception NestedException
		{
			get
			{
				return this.nestedException;
			}
			set
			{
				this.nestedException = value;
			}
		}

		public override string ToString()
		{
			// A missing inner or nested exception becomes an empty section between its start and
			// end markers.
			string innerText = this.InnerException != null ? this.InnerException.ToString() : string.Empty;
			string nestedText = this.NestedException != null ? this.NestedException.ToString() : string.Empty;
			object[] args = new object[4];
			args[0] = this.GetType();
			args[1] = this.Message ?? string.Empty;
			args[2] = innerText ?? string.Empty;
			args[3] = nestedText ?? string.Empty;
			return string.Format(formatString, args);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", this.NestedException, typeof(Exception));
		}
	}
}
