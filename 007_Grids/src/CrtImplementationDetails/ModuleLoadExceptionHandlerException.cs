/*
 * Exception that carries two failures: the primary one as InnerException and a later, nested one
 * in its own field. ToString prints both between start and end markers. Serialization stores the
 * nested exception under the key "NestedException", and the protected constructor reads it back.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// Placeholders are filled in this order: runtime type, message, primary exception text,
		/// nested exception text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			this.nestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nested) : base(message, innerException)
		{
			this.nestedException = nested;
		}

		public System.Exception NestedException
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
			string innerText;
			// A null inner or nested exception gives an empty section instead of an error, so all
			// four markers still print.
			if (this.InnerException != null)
			{
				innerText = this.InnerException.ToString();
			}
			else
			{
				innerText = string.Empty;
			}
			string nestedText;
			if (this.NestedException != null)
			{
				nestedText = this.NestedException.ToString();
			}
			else
			{
				nestedText = string.Empty;
			}
			object[] args = new object[]
			{
				base.GetType(),
				(this.Message != null) ? this.Message : string.Empty,
				innerText,
				nestedText
			};
			return string.Format(formatString, args);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The key and type must match the read in the serialization constructor, or the nested
			// exception is lost or fails to deserialize.
			info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
		}
	}
}
