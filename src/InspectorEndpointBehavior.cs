/*
 * An endpoint behavior that acts only on the client side. When WCF applies it, ApplyClientBehavior
 * passes both arguments to ExecuteMethod under the identifier that also tags
 * ApplyClientBehaviorBody. That body adds one message inspector, made by the supplied factory, to
 * the client runtime. The binding, dispatch and validation hooks do nothing.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

internal sealed class InspectorEndpointBehavior : System.ServiceModel.Description.IEndpointBehavior {
    /// <summary>
    /// Called once each time the behavior is applied, so every channel factory gets its own
    /// inspector instance; DistributorClient's callback builds a new SessionMessageInspector each
    /// time.
    /// </summary>
    private readonly Func<System.ServiceModel.Dispatcher.IClientMessageInspector> inspectorFactory;
    
    public InspectorEndpointBehavior(Func<System.ServiceModel.Dispatcher.IClientMessageInspector> inspectorFactory) {
        this.inspectorFactory = inspectorFactory;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ApplyClientBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.ClientRuntime behavior) {
        object[] arguments = new object[2];
        arguments[0] = serviceEndpoint;
        arguments[1] = behavior;
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "89782cbdec7d44baa23e49c8fb5f52e6", "5B993C33CA134E8407C89831BB654F08", arguments);
        return;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("89782cbdec7d44baa23e49c8fb5f52e6")]
    private void ApplyClientBehaviorBody(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.ClientRuntime behavior) {
        behavior.ClientMessageInspectors.Add(inspectorFactory());
    }
    
    /// <summary>
    /// These three hooks stay empty: the behavior needs no binding parameters, no service-side
    /// dispatch changes and no validation.
    /// </summary>
    public void AddBindingParameters(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters) {
    }
    
    public void ApplyDispatchBehavior(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) {
    }
    
    public void Validate(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint) {
    }
}
