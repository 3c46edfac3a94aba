/*
 * Carries one decoded frame: head and tail bytes, version, sequence, command, sender and receiver,
 * with the body passed to the base class.
 */
using System;

namespace SocketClient.Filter
{
    public class Request : BinaryRequestInfo
    {
        /// <summary>
        /// The command's enum name becomes the base key, such as Message for 0x0030; the properties
        /// are set only here.
        /// </summary>
        public Request(byte head, ushort version, uint sequence, Command command, uint sender, uint receiver, byte[] body,  byte tail)
            :base(command.ToString(), body)
        {
            this.Head = head;
            this.Version = version;
            this.Sequence = sequence;
            this.Command = command;
            this.Sender = sender;
            this.Receiver = receiver;
            this.Tail = tail;
        }
        public byte Head { get; private set; }
        public ushort Version { get; private set; }
        public uint Sequence { get; private set; }
        public Command Command { get; private set; }
        public uint Sender { get; private set; }
        public uint Receiver { get; private set; }
        public byte Tail { get; private set; }
    }
}
