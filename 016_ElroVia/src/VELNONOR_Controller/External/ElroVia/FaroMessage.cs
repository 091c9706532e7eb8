using System;
using System.IO.Pipes;

namespace ElroVia
{
    /// <summary>
    /// The message that FARO-Service and its clients exchange over the named pipe: a VelnonorMessage.
    /// </summary>
    [Serializable]
    public class FaroMessage : VelnonorMessage
    {
        /// <summary>
        /// An empty message, to be filled by ReceiveMessage or by the caller.
        /// </summary>
        public FaroMessage() : base(null)
        {
        }

        /// <summary>
        /// Receive a message over the pipe into <paramref name="message"/>.
        /// </summary>
        /// <returns> True if message received successfully </returns>
        public static bool ReceiveMessage(PipeStream pipe, ref FaroMessage message)
        {
            VelnonorMessage received;
            if (!ReceiveMessage(pipe, out received) || received == null)
                return false;

            message = received as FaroMessage ?? new FaroMessage
            {
                QueryText = received.QueryText,
                QueryArg1 = received.QueryArg1,
                ReplyText = received.ReplyText,
                ReplyArg1 = received.ReplyArg1,
                ReplyArg2 = received.ReplyArg2,
                ReplyArg3 = received.ReplyArg3
            };
            return true;
        }
    }
}
