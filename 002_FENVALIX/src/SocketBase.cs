/*
 * Base for socket clients whose connecting, sending and receiving are left to subclasses. It
 * supplies shared helpers that turn protobuf messages into bytes and back, and that cut a buffer
 * down to its used length.
 */
using Google.ProtocolBuffers;

/// <summary>
/// Socket 连接的基类：连接、收发由子类实现；这里提供接收的启动、protobuf 消息与字节的转换和截取
/// </summary>
public abstract class SocketBase
{
    public abstract void Connect(string uri = null);

    public abstract void Send(object o);

    public abstract void Receive();

    public virtual void CloseSocket()
    {
    }

    /// <summary>
    /// 连接成功后开始接收
    /// </summary>
    protected void CreateThread()
    {
        // Runs Receive on the calling thread and returns when it does.
        Receive();
    }

    protected byte[] Serialize<TMessage, TBuilder>(TMessage message)
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>
    {
        return message.ToByteArray();
    }

    protected TMessage Deserialize<TMessage, TBuilder>(byte[] data)
        where TMessage : IMessage<TMessage, TBuilder>
        where TBuilder : IBuilder<TMessage, TBuilder>, new()
    {
        // A fresh builder is made on each call, so no state carries over between messages.
        return new TBuilder().MergeFrom(data).Build();
    }

    /// <summary>
    /// 取 buffer 的前 count 个字节
    /// </summary>
    protected byte[] PickByte(byte[] buffer, int count)
    {
        byte[] result = new byte[count];
        // Array.Copy throws when count exceeds the buffer length.
        System.Array.Copy(buffer, result, count);
        return result;
    }
}
