/*
 * Exception types for a native module that fails to load. A base type offers the standard
 * constructors. A subtype also carries a second, nested exception, prints it next to the primary
 * one and keeps it through serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

#pragma warning disable 0809, 0628, 0114, 0108

namespace CrtImplementationDetails
{
    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Public message text for the case where another exception follows the primary one;
        /// neither type here uses it itself.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Placeholders: {0} type, {1} message, {2} primary (inner) exception text, {3} nested
        /// exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception nestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or the value cannot be found
            // when deserializing.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get { return nestedException; }
            set { nestedException = value; }
        }

        public override string ToString()
        {
            // A missing inner or nested exception, or a null message, becomes an empty string, so
            // every placeholder is still filled.
            string inner = InnerException != null ? InnerException.ToString() : string.Empty;
            string nested = NestedException != null ? NestedException.ToString() : string.Empty;
            return string.Format(formatString, GetType(), Message ?? string.Empty, inner, nested);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stores the nested exception, typed as Exception, under the key the serialization
            // constructor reads back.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }
}
