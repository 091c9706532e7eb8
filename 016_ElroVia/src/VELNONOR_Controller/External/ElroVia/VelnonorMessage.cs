using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ElroVia
{
    /// <summary>
    /// A serializable class for use over a named pipe.
    /// </summary>
    [Serializable]
    public class VelnonorMessage
    {
        /// <summary>
        /// Host: Construct a message to be sent to the Laser Tracker.
        /// <br>(Internal constructor) variables for the client's query</br>
        /// </summary>
        /// <param name="query"> The query text to be sent</param>
        /// <param name="arg"> The query argument being sent with the messages</param>
        internal VelnonorMessage(string query, object arg = null)
        {
            QueryText = query;
            QueryArg1 = arg;
        }

        /// <summary>
        /// Send a query text and arguments (optional) to the Laser Tracker, over the pipe.
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="query"></param>
        /// <param name="arg"></param>
        /// <returns> True if message sent successfully </returns>
        public static bool SendMessage(PipeStream pipe, string query, object arg = null)
        {
            // If the other end uses ReceiveMessage, arg must be a primitive, string or array of
            // them, or the read there fails.
            var msg = new VelnonorMessage(query, arg);
            return SendMessage(pipe, msg);
        }
        /// <summary>
        /// Send a message to the Laser Tracker, over the pipe.
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="message"></param>
        /// <returns> True if message sent successfully </returns>
        public static bool SendMessage(PipeStream pipe, VelnonorMessage message)
        {
            var success = true;
            try
            {
                // Send the message, and wait for the pipe to drain
                var mStream = new MemoryStream();
                var f = new BinaryFormatter();
                f.Serialize(mStream, message);
                // The whole serialized message goes out in one write, because the reader
                // deserializes straight from the pipe.
                pipe.Write(mStream.ToArray(), 0, (int)mStream.Length);
                // WaitForPipeDrain is Windows-only. On Windows it blocks until the reader has
                // taken every byte.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT) pipe.WaitForPipeDrain();
            }
            catch (Exception)
            {
                // Any failure, such as an argument that cannot be serialized, gives false and the
                // exception is discarded.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Receive a message from the Laser Tracker, over the pipe.
        /// </summary>
        /// <param name="pipe"></param>
        /// <param name="message"></param>
        /// <returns> True if message received successfully </returns>
        public static bool ReceiveMessage(PipeStream pipe, out VelnonorMessage message)
        {
            var retval = true;
            message = null;
            try
            {
                IFormatter f = new BinaryFormatter { Binder = new MessageBinder() };
                // Receive the message from the pipe (assume it was a Velnonor Message)
                message = (VelnonorMessage)f.Deserialize(pipe);
            }
            catch (Exception)
            {
                retval = false;  // error occurred
            }

            return retval;
        }

        /// <summary>
        /// Lets the formatter build only the messages and the values they carry (strings, numbers, arrays of them).
        /// </summary>
        private sealed class MessageBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is used and the sent assembly name is ignored, so message
                // types resolve only from this assembly.
                Type type = typeof(VelnonorMessage).Assembly.GetType(typeName);
                if (type == typeof(VelnonorMessage) || type == typeof(FaroMessage))
                    return type;
                // Other types must come from the core library and be primitives, strings or arrays
                // of them. A jagged array such as int[][] fails, because its element type is
                // itself an array.
                type = typeof(object).Assembly.GetType(typeName);
                Type element = type != null && type.IsArray ? type.GetElementType() : type;
                if (element != null && (element.IsPrimitive || element == typeof(string)))
                    return type;
                // This exception escapes Deserialize, so ReceiveMessage returns false and the
                // message stays null.
                throw new SerializationException("Not a message type: " + typeName);
            }
        }

        // Properties

        /// <summary>
        /// Text of message for query
        /// </summary>
        public string QueryText { get; set; }

        /// <summary>
        /// First argument of message query
        /// </summary>
        public object QueryArg1 { get; set; }

        /// <summary>
        /// Response reply text in message
        /// </summary>
        public string ReplyText { get; set; }

        /// <summary>
        ///  First argument of message reply
        /// </summary>
        public object ReplyArg1 { get; set; }

        /// <summary>
        ///  Second argument of message reply
        /// </summary>
        public object ReplyArg2 { get; set; }

        /// <summary>
        /// Third argument of message reply
        /// </summary>
        public object ReplyArg3 { get; set; }

    }
}
