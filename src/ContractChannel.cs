/*
 * Owns one ChannelFactory and the proxy channel it creates, and opens that channel in the
 * constructor. Call runs an operation against the proxy; on any exception it aborts the channel
 * and rethrows. Run wraps an Action and goes through the virtual Call, so a subclass's handling
 * applies to it too. Dispose closes the proxy and then closes the factory, even if closing the
 * proxy fails.
 */
using System;
using System.ServiceModel;

internal class ContractChannel<TContract> : System.IDisposable where TContract : class {
    private readonly System.ServiceModel.ChannelFactory<TContract> factory;
    
    private TContract proxy;
    
    private TContract Proxy {
        get {
            return proxy;
        }
        set {
            proxy = value;
        }
    }
    
    protected internal ContractChannel(System.ServiceModel.ChannelFactory<TContract> factory) {
        this.factory = factory;
        Open();
    }
    
    protected void Open() {
        Proxy = factory.CreateChannel();
    }
    
    protected void Abort() {
        Communication.Abort();
    }
    
    /// <summary>
    /// Operate makes the raw call, with no abort handling; subclasses wrap it, and
    /// SessionContractChannel hands it to its invoker.
    /// </summary>
    protected TResult Operate<TResult>(Func<TContract, TResult> operation) {
        return operation(Proxy);
    }
    
    public void Run(Action<TContract> action) {
        Func<TContract, int> call = channel => {
            action(channel);
            return 0;
        };
        this.Call<int>(call);
    }
    
    public virtual TResult Call<TResult>(Func<TContract, TResult> operation) {
        try {
            return Operate<TResult>(operation);
        }
        catch {
            Abort();
            throw;
        }
    }
    
    /// <summary>
    /// Casts the proxy to ICommunicationObject, which WCF channel proxies implement, so that Close
    /// and Abort can reach it.
    /// </summary>
    private ICommunicationObject Communication {
        get {
            return ((ICommunicationObject)(Proxy));
        }
    }
    
    public void Dispose() {
        try {
            Communication.Close();
        }
        finally {
            factory.Close();
        }
    }
}
