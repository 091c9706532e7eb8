/*
 * Module load exception that carries a nested exception besides the primary inner one and keeps it
 * through serialization. ToString lays out the type, message, inner and nested exceptions in one
 * fixed text block.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;

namespace CrtImplementationDetails
{
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		/// <summary>
		/// The placeholders are 0 for type, 1 for message, 2 for the primary (inner) exception text
		/// and 3 for the nested exception text.
		/// </summary>
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private System.Exception nestedException;

		public System.Exception NestedException
		{
			get
			{
				return nestedException;
			}
			set
			{
				nestedException = value;
			}
		}

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Reads the same "NestedException" key that GetObjectData writes. Renaming either side
			// breaks the round trip.
			NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public override string ToString()
		{
			string value;
			// Every null part becomes an empty string. With neither an inner nor a nested
			// exception, the output still has both start and end marker pairs, with nothing
			// between them.
			if (InnerException != null)
			{
				value = InnerException.ToString();
			}
			else
			{
				value = String.Empty;
			}
			string value2;
			if (NestedException != null)
			{
				value2 = NestedException.ToString();
			}
			else
			{
				value2 = String.Empty;
			}
			object[] obj = new object[4];
			Type type = GetType();
			obj[0] = type;
			string message;
			if (Message != null)
			{
				message = Message;
			}
			else
			{
				message = String.Empty;
			}
			obj[1] = message;
			string value3;
			if (value != null)
			{
				value3 = value;
			}
			else
			{
				value3 = String.Empty;
			}
			obj[2] = value3;
			string value4;
			if (value2 != null)
			{
				value4 = value2;
			}
			else
			{
				value4 = String.Empty;
			}
			obj[3] = value4;
			return string.Format(formatString, obj);
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stores the nested exception under the key the serialization constructor reads back.
			info.AddValue("NestedException", NestedException, typeof(System.Exception));
		}
	}
}
