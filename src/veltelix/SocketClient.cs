using System;

namespace veltelix
{
    /// <summary>
    /// Frames requests to the game server and decodes its frames. A frame is a 16-byte header and
    /// the body, integers big-endian:
    ///
    ///   uint32 body length | uint32 request id | uint32 service id | int32 state | body
    ///
    /// Requests carry state 0; a null body is a header-only frame (length 0). The server answers
    /// a request with its request id; a frame with an id no request is waiting for is a push.
    /// </summary>
    public abstract class SocketClient : SocketTcp
    {
        public const int HeadLength = 16;

        /// <summary>
        /// The state of the last decoded frame: 0 is SessionData.NORMAL.
        /// </summary>
        public int state { get; private set; }

        private uint reqIdSeed;

        /// <summary>
        /// Input not decoded yet: the start of a frame whose rest has not arrived.
        /// </summary>
        private byte[] pending = new byte[0];

        public override void Init()
        {
            base.Init();
            // A new socket starts a new stream, so a partial frame of the old one is dropped.
            pending = new byte[0];
        }

        public uint getReqIdSeed()
        {
            return ++reqIdSeed;
        }

        /// <summary>
        /// Sends a request with a fresh request id and returns that id.
        /// </summary>
        public uint Send(byte[] data, int serviceId)
        {
            uint reqId = getReqIdSeed();
            int len = data == null ? 0 : data.Length;
            byte[] frame = new byte[HeadLength + len];
            WriteInt(frame, 0, (uint)len);
            WriteInt(frame, 4, reqId);
            WriteInt(frame, 8, (uint)serviceId);
            WriteInt(frame, 12, 0);
            if (len > 0) Buffer.BlockCopy(data, 0, frame, HeadLength, len);
            Send(frame);
            return reqId;
        }

        /// <summary>
        /// Sends with no session waiting for it, so the answer arrives as a push; false when the
        /// socket is not connected after the send.
        /// </summary>
        public bool SendSimple(byte[] data, uint serviceId)
        {
            Send(data, (int)serviceId);
            return Connected(false);
        }

        protected override void Receive(byte[] data, int len)
        {
            byte[] input = new byte[pending.Length + len];
            Buffer.BlockCopy(pending, 0, input, 0, pending.Length);
            Buffer.BlockCopy(data, 0, input, pending.Length, len);
            int offset = 0;
            while (input.Length - offset >= HeadLength)
            {
                int bodyLen = (int)ReadInt(input, offset);
                if (input.Length - offset - HeadLength < bodyLen) break;
                uint reqId = ReadInt(input, offset + 4);
                uint serviceId = ReadInt(input, offset + 8);
                int frameState = (int)ReadInt(input, offset + 12);
                byte[] body = new byte[bodyLen];
                Buffer.BlockCopy(input, offset + HeadLength, body, 0, bodyLen);
                offset += HeadLength + bodyLen;
                state = frameState;
                DecodePacket(body, reqId, serviceId);
            }
            pending = new byte[input.Length - offset];
            Buffer.BlockCopy(input, offset, pending, 0, pending.Length);
        }

        /// <summary>
        /// Called for each whole frame, after state is set from its header.
        /// </summary>
        protected abstract void DecodePacket(byte[] data, uint reqId, uint serviceId);

        public override void Clear()
        {
            pending = new byte[0];
            base.Clear();
        }

        private static void WriteInt(byte[] b, int offset, uint v)
        {
            b[offset] = (byte)(v >> 24);
            b[offset + 1] = (byte)(v >> 16);
            b[offset + 2] = (byte)(v >> 8);
            b[offset + 3] = (byte)v;
        }

        private static uint ReadInt(byte[] b, int offset)
        {
            return (uint)(b[offset] << 24 | b[offset + 1] << 16 | b[offset + 2] << 8 | b[offset + 3]);
        }
    }
}
