/*
 * Wraps one WCF channel created from a factory: the constructor creates the channel, and each Call
 * runs an operation on it. If the operation throws, Call aborts the channel and rethrows the same
 * exception. Dispose closes the channel and then the factory. Nothing in the class reopens the
 * channel after an abort; only the protected Open creates a new one.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

internal class ChannelClient<TChannel> : IDisposable where TChannel : class
{
    private readonly ChannelFactory<TChannel> factory;

    private TChannel channel;

    private TChannel Channel
    {
        get { return channel; }
        set { channel = value; }
    }

    protected internal ChannelClient(ChannelFactory<TChannel> factory)
    {
        this.factory = factory;
        Open();
    }

    protected void Open()
    {
        Channel = factory.CreateChannel();
    }

    protected void Abort()
    {
        Communication.Abort();
    }

    protected TResult Operate<TResult>(Func<TChannel, TResult> operation)
    {
        return operation(Channel);
    }

    public void Run(Action<TChannel> action)
    {
        Call(channel => {
            action(channel);
            return 0; });
    }

    public virtual TResult Call<TResult>(Func<TChannel, TResult> operation)
    {
        try
        {
            return Operate(operation);
        }
        catch
        {
            Abort();
            throw;
        }
    }

    private ICommunicationObject Communication
    {
        get { return (ICommunicationObject)Channel; }
    }

    public void Dispose()
    {
        try
        {
            // The finally block closes the factory even when closing the channel throws.
            Communication.Close();
        }
        finally
        {
            factory.Close();
        }
    }
}
