/*
 * Builds a WCF ChannelFactory for a contract type, aimed at a given URI. Create gets its binding
 * from ResolveBinding, which goes through CreateBinding. CreateBinding puts the contract type in a
 * one-element array and passes it to ExecuteMethod under the identifier that also tags
 * CreateBindingBody. That body returns a BasicHttpBinding whatever the contract type is.
 */
using System;

internal class ChannelFactoryCreator : IChannelFactoryCreator {
    System.ServiceModel.ChannelFactory<TContract> IChannelFactoryCreator.Create<TContract>(Uri uri) {
        System.ServiceModel.Channels.Binding binding = ResolveBinding(typeof(TContract));
        return new System.ServiceModel.ChannelFactory<TContract>(binding, new System.ServiceModel.EndpointAddress(uri));
    }
    
    private static System.ServiceModel.Channels.Binding ResolveBinding(Type contractType) {
        return CreateBinding(contractType);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static System.ServiceModel.Channels.Binding CreateBinding(Type contractType) {
        object[] arguments = new object[1];
        arguments[0] = contractType;
        return ((System.ServiceModel.Channels.Binding)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "17ea9aae852441b6ba0aeb3b161f5be5", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("17ea9aae852441b6ba0aeb3b161f5be5")]
    private static System.ServiceModel.Channels.Binding CreateBindingBody(Type contractType) {
        // MaxReceivedMessageSize is raised to int.MaxValue, so replies larger than the binding's
        // default size limit are not rejected.
        return new System.ServiceModel.BasicHttpBinding {
                    MaxReceivedMessageSize = int.MaxValue};
    }
}
