/*
 * Defines exceptions for failures while a C++ module loads. ModuleLoadException carries the
 * primary failure. ModuleLoadExceptionHandlerException adds a second, nested exception, keeps it
 * across serialization under the key "NestedException", and prints it in its own section from
 * ToString. The Exception class declared here hides System.Exception inside this namespace, which
 * is why the base types are written as System.Exception.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

#pragma warning disable 1570, 1584, 1591

namespace CrtImplementationDetails
{
    [Serializable]
    internal class Exception
      : System.Exception
    {
        /// <summary>
        /// Restores the message and inner exception through the base serialization constructor.
        /// </summary>
        protected Exception(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        public Exception(String message, System.Exception innerException)
          : base(message, innerException)
        {
        }

        public Exception(String message)
          : base(message)
        {
        }
    }
}

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException
      : System.Exception
    {
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        public ModuleLoadException(String message, System.Exception innerException)
          : base(message, innerException)
        {
        }

        public ModuleLoadException(String message)
          : base(message)
        {
        }

        /// <summary>
        /// Fixed message for a failure that follows the primary one.
        /// </summary>
        public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
    }
}

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException
      : CrtImplementationDetails.ModuleLoadException
    {
        /// <summary>
        /// Reads the value stored by GetObjectData; the key must match the one written there, or
        /// GetValue throws.
        /// </summary>
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
        }

        public ModuleLoadExceptionHandlerException(String message, System.Exception innerException, System.Exception nestedException)
          : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        /// <summary>
        /// Slots: {0} is the exception type, {1} the message, {2} the inner exception text and {3}
        /// the nested exception text.
        /// </summary>
        private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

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

        /// <summary>
        /// Builds the four format arguments, using an empty string for a missing inner exception,
        /// nested exception or message. innerExceptionString0 first holds the inner text, which is
        /// copied to innerExceptionString, and is then reused for the nested text. For example, no
        /// inner exception plus a nested exception whose ToString is "N" gives an empty primary
        /// section and "N" between the nested markers.
        /// </summary>
        public override String ToString()
        {
            String innerExceptionString;
            String innerExceptionString0;
	    Object[] args;
            if (this.InnerException != null)
            {
                innerExceptionString0 = this.InnerException.ToString();
            }
            else
            {
                innerExceptionString0 = String.Empty;
            }
            innerExceptionString = innerExceptionString0;
            if (this.NestedException != null)
            {
                innerExceptionString0 = this.NestedException.ToString();
            }
            else
            {
                innerExceptionString0 = String.Empty;
            }
	    args = new Object[4];
	    // The Type is formatted through its ToString, which gives the type's full name.
	    args[0] = this.GetType();
	    if (this.Message != null)
	    {
	    	args[1] = this.Message;
    	    }
	    else
	    {
		args[1] = String.Empty;
	    }
	    if (innerExceptionString != null)
	    {
	    	args[2] = innerExceptionString;
    	    }
	    else
	    {
		args[2] = String.Empty;
	    }
	    if (innerExceptionString0 != null)
	    {
	    	args[3] = innerExceptionString0;
    	    }
	    else
	    {
		args[3] = String.Empty;
	    }
	    
            return String.Format(ModuleLoadExceptionHandlerException.formatString, args);
        }

        /// <summary>
        /// Writes the base data first, then the nested exception, matching what the serialization
        /// constructor reads back.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
        }

        private System.Exception nestedException;
    }
}
