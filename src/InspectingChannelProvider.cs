/*
 * Extends ChannelFactoryProvider so that each factory it builds gets a fresh
 * InspectorEndpointBehavior from the supplied callback. After that, a SessionContractChannel is
 * created on the factory with the shared SessionState. ApplyBehavior passes the factory to
 * ExecuteMethod under the identifier that also tags ApplyBehaviorBody, which adds the behavior to
 * the factory's endpoint.
 */
using System;

internal class InspectingChannelProvider : ChannelFactoryProvider {
    private readonly SessionState sessionState;
    
    private readonly Func<InspectorEndpointBehavior> endpointBehavior;
    
    public InspectingChannelProvider(ServiceUriProvider serviceUri, IChannelFactoryCreator factoryCreator, ContractNameResolver contractNames, SessionState sessionState, Func<InspectorEndpointBehavior> endpointBehavior) : 
            base(serviceUri, factoryCreator, contractNames) {
        this.endpointBehavior = endpointBehavior;
        this.sessionState = sessionState;
    }
    
    public SessionContractChannel<TContract> CreateChannel<TContract>() where TContract : class {
        System.ServiceModel.ChannelFactory<TContract> factory = this.CreateFactory<TContract>();
        // The behavior must be added before the channel is created. SessionContractChannel's base
        // constructor calls CreateChannel, which opens the factory, and endpoint behaviors are
        // applied when the factory opens.
        ExtendFactory(factory);
        return new SessionContractChannel<TContract>(factory, sessionState);
    }
    
    private void ExtendFactory(System.ServiceModel.ChannelFactory factory) {
        ApplyBehavior(factory);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyBehavior(System.ServiceModel.ChannelFactory factory) {
        object[] arguments = new object[1];
        arguments[0] = factory;
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "226c5a24454d4296b9fd35cc789778a8", "5B993C33CA134E8407C89831BB654F08", arguments);
        return;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("226c5a24454d4296b9fd35cc789778a8")]
    private void ApplyBehaviorBody(System.ServiceModel.ChannelFactory factory) {
        factory.Endpoint.EndpointBehaviors.Add(endpointBehavior());
    }
}
