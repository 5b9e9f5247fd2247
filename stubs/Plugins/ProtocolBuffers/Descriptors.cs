// Stand-in for protobuf-csharp-port's Google.ProtocolBuffers.Descriptors and FieldAccess types
// (see README): builds the file's message descriptors from the serialised FileDescriptorProto a
// generated file embeds, and checks a message's accessors against them.
using System;
using System.Collections.Generic;

namespace Google.ProtocolBuffers.Descriptors
{
    public sealed class FieldDescriptor
    {
        public string Name { get; internal set; }
        public int FieldNumber { get; internal set; }
    }

    public sealed class MessageDescriptor
    {
        public string Name { get; internal set; }
        public IList<FieldDescriptor> Fields { get; internal set; }
    }

    public sealed class FileDescriptor
    {
        public delegate ExtensionRegistry InternalDescriptorAssigner(FileDescriptor descriptor);

        public string Name { get; private set; }
        public IList<MessageDescriptor> MessageTypes { get; private set; }

        /// <summary>
        /// Reads the file's name and message types (name and fields of each) and hands the result
        /// to the generated file's assigner.
        /// </summary>
        public static FileDescriptor InternalBuildGeneratedFileFrom(byte[] descriptorData, FileDescriptor[] dependencies, InternalDescriptorAssigner descriptorAssigner)
        {
            FileDescriptor file = new FileDescriptor { MessageTypes = new List<MessageDescriptor>() };
            CodedInputStream input = CodedInputStream.CreateInstance(descriptorData);
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag >> 3)
                {
                    case 1: file.Name = input.ReadString(); break;
                    case 4: file.MessageTypes.Add(ReadMessage(input.ReadBytes())); break;
                    default: input.SkipField(tag); break;
                }
            }
            descriptorAssigner(file);
            return file;
        }

        private static MessageDescriptor ReadMessage(byte[] data)
        {
            MessageDescriptor message = new MessageDescriptor { Fields = new List<FieldDescriptor>() };
            CodedInputStream input = CodedInputStream.CreateInstance(data);
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag >> 3)
                {
                    case 1: message.Name = input.ReadString(); break;
                    case 2: message.Fields.Add(ReadField(input.ReadBytes())); break;
                    default: input.SkipField(tag); break;
                }
            }
            return message;
        }

        private static FieldDescriptor ReadField(byte[] data)
        {
            FieldDescriptor field = new FieldDescriptor();
            CodedInputStream input = CodedInputStream.CreateInstance(data);
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag >> 3)
                {
                    case 1: field.Name = input.ReadString(); break;
                    case 3: field.FieldNumber = input.ReadInt32(); break;
                    default: input.SkipField(tag); break;
                }
            }
            return field;
        }
    }
}

namespace Google.ProtocolBuffers.FieldAccess
{
    using Google.ProtocolBuffers.Descriptors;

    /// <summary>
    /// Checks that the message has one property per field of the descriptor, named in field
    /// order; a missing property or a count that differs is an error.
    /// </summary>
    public sealed class FieldAccessorTable<TMessage, TBuilder>
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        public FieldAccessorTable(MessageDescriptor descriptor, string[] propertyNames)
        {
            if (propertyNames.Length != descriptor.Fields.Count)
                throw new ArgumentException("Expected " + descriptor.Fields.Count + " property names, got " + propertyNames.Length + ".");
            for (int i = 0; i < propertyNames.Length; i++)
            {
                if (typeof(TMessage).GetProperty(propertyNames[i]) == null)
                    throw new ArgumentException(typeof(TMessage).Name + " has no property " + propertyNames[i] + " for field " + descriptor.Fields[i].Name + ".");
            }
        }
    }
}
