using System;

namespace SocketClient.Packet
{
    /// <summary>
    /// Thrown when a packet body fails to encrypt or decrypt; the type says which.
    /// </summary>
    public class PacketException : Exception
    {
        public PacketException(PacketExceptionType packetExceptionType)
        {
            PacketExceptionType = packetExceptionType;
        }

        public PacketExceptionType PacketExceptionType { get; private set; }
    }
}
