// Stand-in for protobuf-csharp-port's Google.ProtocolBuffers.CodedOutputStream and
// CodedInputStream (see README): the protocol buffers wire format (varints, length-delimited
// strings and messages).
using System;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers
{
    public sealed class CodedOutputStream
    {
        private readonly Stream output;

        private CodedOutputStream(Stream output)
        {
            this.output = output;
        }

        /// <summary>
        /// Each write here goes straight to output, one WriteByte call per varint byte, whereas the
        /// library's CodedOutputStream collects bytes in its own buffer and passes them to the
        /// stream only when that buffer fills or on Flush.
        /// </summary>
        public static CodedOutputStream CreateInstance(Stream output)
        {
            return new CodedOutputStream(output);
        }

        public void WriteString(int fieldNumber, string value)
        {
            WriteTag(fieldNumber, 2);
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteRawVarint64((ulong)bytes.Length);
            output.Write(bytes, 0, bytes.Length);
        }

        /// <summary>A negative value takes ten bytes, sign-extended as the format wants.</summary>
        public void WriteInt32(int fieldNumber, int value)
        {
            WriteTag(fieldNumber, 0);
            WriteRawVarint64((ulong)(long)value);
        }

        public void WriteInt64(int fieldNumber, long value)
        {
            WriteTag(fieldNumber, 0);
            WriteRawVarint64((ulong)value);
        }

        public void Flush()
        {
            output.Flush();
        }

        private void WriteTag(int fieldNumber, int wireType)
        {
            WriteRawVarint64((ulong)((fieldNumber << 3) | wireType));
        }

        private void WriteRawVarint64(ulong value)
        {
            while (value > 0x7F)
            {
                output.WriteByte((byte)((value & 0x7F) | 0x80));
                value >>= 7;
            }
            output.WriteByte((byte)value);
        }
    }

    public sealed class CodedInputStream
    {
        private readonly byte[] buffer;
        private int pos;
        private readonly int limit;

        private CodedInputStream(byte[] buffer, int offset, int length)
        {
            this.buffer = buffer;
            pos = offset;
            limit = offset + length;
        }

        public static CodedInputStream CreateInstance(byte[] buffer)
        {
            return new CodedInputStream(buffer, 0, buffer.Length);
        }

        public bool IsAtEnd
        {
            get { return pos >= limit; }
        }

        /// <summary>The next field's tag (field number and wire type), or 0 at the end.</summary>
        public uint ReadTag()
        {
            return IsAtEnd ? 0 : (uint)ReadRawVarint64();
        }

        public string ReadString()
        {
            return Encoding.UTF8.GetString(ReadBytes());
        }

        public int ReadInt32()
        {
            return (int)ReadRawVarint64();
        }

        public long ReadInt64()
        {
            return (long)ReadRawVarint64();
        }

        /// <summary>The bytes of a length-delimited field.</summary>
        public byte[] ReadBytes()
        {
            // The field comes back as a plain byte array, where the library's ReadBytes returns a
            // ByteString.
            int length = (int)ReadRawVarint64();
            if (length < 0 || pos + length > limit) throw new InvalidDataException("Truncated message.");
            byte[] bytes = new byte[length];
            Array.Copy(buffer, pos, bytes, 0, length);
            pos += length;
            return bytes;
        }

        /// <summary>Reads past the field whose tag was just read.</summary>
        public void SkipField(uint tag)
        {
            // Wire types 3 and 4 (groups) throw here, where the library's SkipField skips over a
            // group up to its end tag.
            switch (tag & 7)
            {
                case 0: ReadRawVarint64(); break;
                case 1: Skip(8); break;
                case 2: ReadBytes(); break;
                case 5: Skip(4); break;
                default: throw new InvalidDataException("Unsupported wire type " + (tag & 7) + ".");
            }
        }

        private void Skip(int count)
        {
            if (pos + count > limit) throw new InvalidDataException("Truncated message.");
            pos += count;
        }

        private ulong ReadRawVarint64()
        {
            ulong result = 0;
            for (int shift = 0; shift < 64; shift += 7)
            {
                if (pos >= limit) throw new InvalidDataException("Truncated message.");
                byte b = buffer[pos++];
                result |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0) return result;
            }
            throw new InvalidDataException("Malformed varint.");
        }
    }
}
