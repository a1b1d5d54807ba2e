/*
 * Declares a creator of WCF channel factories for a contract type at a URI.
 */
using System;

internal interface IChannelFactoryCreator {
    System.ServiceModel.ChannelFactory<TContract> Create<TContract>(Uri uri);
}
