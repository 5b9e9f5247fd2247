// Stand-in for protobuf-csharp-port's message and builder bases (Google.ProtocolBuffers, see
// README): a message writes its fields, a builder reads them.
using System.IO;

namespace Google.ProtocolBuffers
{
    public interface IMessage<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        void WriteTo(CodedOutputStream output);
        byte[] ToByteArray();
    }

    public interface IBuilder<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        TBuilder MergeFrom(CodedInputStream input);
        TBuilder MergeFrom(byte[] data);
        TMessage Build();
    }

    public abstract class GeneratedMessage<TMessage, TBuilder> : IMessage<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>
    {
        public abstract void WriteTo(CodedOutputStream output);

        public byte[] ToByteArray()
        {
            MemoryStream stream = new MemoryStream();
            CodedOutputStream output = CodedOutputStream.CreateInstance(stream);
            WriteTo(output);
            output.Flush();
            return stream.ToArray();
        }
    }

    public abstract class GeneratedBuilder<TMessage, TBuilder> : IBuilder<TMessage, TBuilder>
        where TMessage : GeneratedMessage<TMessage, TBuilder>
        where TBuilder : GeneratedBuilder<TMessage, TBuilder>
    {
        public abstract TBuilder MergeFrom(CodedInputStream input);
        public abstract TMessage Build();

        public TBuilder MergeFrom(byte[] data)
        {
            return MergeFrom(CodedInputStream.CreateInstance(data));
        }
    }

    /// <summary>Registry of extensions; the app's only .proto declares none.</summary>
    public sealed class ExtensionRegistry
    {
    }
}
