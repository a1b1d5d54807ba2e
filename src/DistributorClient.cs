/*
 * Client for the distributor services, with two channel paths. GetVendorName and GetServiceVersion
 * use plain handles from the DistributionContainer. Run and Call open session channels through an
 * InspectingChannelProvider, built on first use, whose endpoints carry a SessionMessageInspector.
 * That inspector shares this client's SessionState and uses the same DistributionContainer to open
 * sessions. Calls made through Call are serialized by a lock, and each one opens and disposes its
 * own channel.
 */
using System;
using Norrovo.Distributor.Contracts.Server;
using Norrovo.Distributor.Contracts.Client.Diagnostics;
using Jalvavel.Agent.Distributor.DistributionCenter;

internal class DistributorClient {
    private readonly ServiceUriProvider serviceUri;
    
    private readonly SessionState sessionState;
    
    private readonly DistributionContainer channelProvider;
    
    private InspectingChannelProvider inspectingProvider;
    
    /// <summary>
    /// Guards Call, so only one session operation at a time runs through this client.
    /// </summary>
    private readonly object sync = new object();
    
    public DistributorClient(ServiceUriProvider serviceUri) {
        this.serviceUri = serviceUri;
        sessionState = new SessionState();
        channelProvider = new DistributionContainer(this.serviceUri, new DefaultChannelFactoryCreator(), new DefaultContractNameResolver());
    }
    
    public string GetVendorName() {
        using (ContractChannel<Norrovo.Distributor.Contracts.Server.IVendorInformation> channel = channelProvider.CreateHandle<Norrovo.Distributor.Contracts.Server.IVendorInformation>()) {
            return channel.Call<string>((Norrovo.Distributor.Contracts.Server.IVendorInformation vendor) => vendor.FormatVendorName());
        }
    }
    
    public string GetServiceVersion() {
        using (ContractChannel<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceVersion> channel = channelProvider.CreateHandle<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceVersion>()) {
            return channel.Call<string>((Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceVersion version) => version.ServiceVersion());
        }
    }
    
    public void Run<TContract>(Action<TContract> action) where TContract : class {
        // ToFunc makes the action return 42 so that it can reuse Call; that value is dropped here.
        this.Call<TContract, int>(action.ToFunc<TContract>());
    }
    
    public TResult Call<TContract, TResult>(Func<TContract, TResult> operation) where TContract : class {
        lock (sync) {
            // The channel, and with it its factory, is disposed after each operation, so every
            // call builds a fresh factory and proxy.
            using (SessionContractChannel<TContract> channel = this.OpenChannel<TContract>()) {
                return channel.Call<TResult>(operation);
            }
        }
    }
    
    private SessionContractChannel<TContract> OpenChannel<TContract>() where TContract : class {
        return InspectingProvider.CreateChannel<TContract>();
    }
    
    /// <summary>
    /// Built on first use and then reused for every later channel.
    /// </summary>
    private InspectingChannelProvider InspectingProvider {
        get {
            if ((inspectingProvider == null)) {
                inspectingProvider = new InspectingChannelProvider(serviceUri, new DefaultChannelFactoryCreator(), new DefaultContractNameResolver(), sessionState, CreateEndpointBehavior);
            }
            return inspectingProvider;
        }
    }
    
    private InspectorEndpointBehavior CreateEndpointBehavior() {
        return new InspectorEndpointBehavior(CreateMessageInspector);
    }
    
    /// <summary>
    /// Each new inspector gets the same sessionState, so a token obtained on one channel is sent on
    /// the next.
    /// </summary>
    private System.ServiceModel.Dispatcher.IClientMessageInspector CreateMessageInspector() {
        return new SessionMessageInspector(sessionState, channelProvider);
    }
    
    private class DefaultChannelFactoryCreator : ChannelFactoryCreator {
        public DefaultChannelFactoryCreator() {
        }
    }
}
