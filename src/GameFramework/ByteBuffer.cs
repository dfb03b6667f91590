/*
 * Serializes values into a growable memory stream, or reads them back from a given byte array. A
 * BinaryWriter and a BinaryReader share that stream and its one position. Both are made on first
 * use, so either kind of buffer can write and read. Writing leaves the position at the end, so
 * resetPosition must come before reading back. Close drops all three objects, after which every
 * call throws.
 */
using System.IO;
using System.Text;
using LuaInterface;

namespace GameFramework
{
    /// <summary>
    /// Reads and writes binary values in order, little-endian. Strings carry a ushort length and
    /// byte arrays an int length, so each reads back exactly as written.
    /// </summary>
    public class ByteBuffer
    {
        MemoryStream stream;
        BinaryWriter writer;
        BinaryReader reader;

        public ByteBuffer()
        {
            stream = new MemoryStream();
            writer = new BinaryWriter(stream);
        }

        /// <summary>
        /// A buffer for reading the given bytes from the start.
        /// </summary>
        public ByteBuffer(byte[] data)
        {
            stream = new MemoryStream(data);
            reader = new BinaryReader(stream);
        }

        public void Close()
        {
            if (writer != null) writer.Close();
            if (reader != null) reader.Close();
            stream.Close();
            writer = null;
            reader = null;
            stream = null;
        }

        BinaryWriter Writer
        {
            // On a buffer built from bytes the stream has a fixed size. Writes there overwrite
            // from the current position, and writing past the end throws NotSupportedException.
            get { return writer ?? (writer = new BinaryWriter(stream)); }
        }

        BinaryReader Reader
        {
            get { return reader ?? (reader = new BinaryReader(stream)); }
        }

        public void WriteByte(byte v) { Writer.Write(v); }
        public void WriteInt(int v) { Writer.Write(v); }
        public void WriteShort(ushort v) { Writer.Write(v); }
        public void WriteLong(long v) { Writer.Write(v); }
        public void WriteFloat(float v) { Writer.Write(v); }
        public void WriteDouble(double v) { Writer.Write(v); }

        public void WriteString(string v)
        {
            // Null is written as empty, so it reads back as "" and not null. For example, "abc" is
            // stored as 03 00 followed by its three bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(v ?? "");
            Writer.Write((ushort)bytes.Length);
            Writer.Write(bytes);
        }

        public void WriteBytes(byte[] v)
        {
            Writer.Write(v.Length);
            Writer.Write(v);
        }

        public void WriteBuffer(LuaStringBuffer strBuffer)
        {
            WriteBytes(strBuffer.buffer);
        }

        public byte ReadByte() { return Reader.ReadByte(); }
        public int ReadInt() { return Reader.ReadInt32(); }
        public ushort ReadShort() { return Reader.ReadUInt16(); }
        public long ReadLong() { return Reader.ReadInt64(); }
        public float ReadFloat() { return Reader.ReadSingle(); }
        public double ReadDouble() { return Reader.ReadDouble(); }

        public string ReadString()
        {
            // BinaryReader.ReadBytes returns fewer bytes, without an exception, when the stream
            // ends early. A truncated string or array therefore comes back short.
            int len = ReadShort();
            return Encoding.UTF8.GetString(Reader.ReadBytes(len));
        }

        public byte[] ReadBytes()
        {
            int len = ReadInt();
            return Reader.ReadBytes(len);
        }

        public LuaStringBuffer ReadBuffer()
        {
            return new LuaStringBuffer(ReadBytes());
        }

        /// <summary>
        /// A copy of every byte in the buffer.
        /// </summary>
        public byte[] ToBytes()
        {
            // Flushing first means nothing held in the writer is missed. ToArray returns the whole
            // stream whatever the current position is.
            Writer.Flush();
            return stream.ToArray();
        }

        public void Flush()
        {
            Writer.Flush();
        }

        public void Clear()
        {
            // Setting the length to 0 also brings the position to 0. A buffer built from bytes
            // cannot be resized, so this throws NotSupportedException there.
            stream.SetLength(0);
        }

        public void resetPosition()
        {
            stream.Position = 0;
        }
    }
}
