/*
 * Turns a contract type into a ready ChannelFactory in three steps: the resolver names the
 * contract, the URI provider maps that name to a service address, and the creator builds the
 * factory for that address.
 */
using System;

internal class ChannelFactoryProvider {
    private readonly ServiceUriProvider serviceUri;
    
    private readonly IChannelFactoryCreator factoryCreator;
    
    private readonly ContractNameResolver contractNames;
    
    internal ChannelFactoryProvider(ServiceUriProvider serviceUri, IChannelFactoryCreator factoryCreator, ContractNameResolver contractNames) {
        this.contractNames = contractNames;
        this.factoryCreator = factoryCreator;
        this.serviceUri = serviceUri;
    }
    
    /// <summary>
    /// Each call builds a new factory, and nothing is cached here.
    /// </summary>
    public System.ServiceModel.ChannelFactory<TContract> CreateFactory<TContract>() {
        string contractName = contractNames.Resolve<TContract>();
        Uri uri = serviceUri.GetServiceUri(contractName);
        return factoryCreator.Create<TContract>(uri);
    }
}
