/*
 * Endpoint behavior that holds a factory for client message inspectors. ApplyClientBehavior is the
 * only method that does anything: it passes the endpoint and the ClientRuntime to
 * PermutedExecutionServices.ExecuteMethod. The binding, dispatch and validation hooks are empty.
 */
using Jalvavel.Agent.Core.Execution;
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

internal sealed class MessageInspectorBehavior : IEndpointBehavior
{
    private readonly Func<IClientMessageInspector> inspectorFactory;

    public MessageInspectorBehavior(Func<IClientMessageInspector> inspectorFactory)
    {
        this.inspectorFactory = inspectorFactory;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
    {
        PermutedExecutionServices.ExecuteMethod(
            this,
            "f4000a024086454191c1bf67cbff7375",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { serviceEndpoint, behavior },
            null,
            null);
    }

    /// <summary>
    /// No binding parameters are added, so the channel stack is built exactly as the binding
    /// defines it.
    /// </summary>
    public void AddBindingParameters(ServiceEndpoint serviceEndpoint, BindingParameterCollection bindingParameters)
    {
        
    }

    /// <summary>
    /// Because this is empty, attaching the behavior to a service-side endpoint changes nothing
    /// there.
    /// </summary>
    public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher endpointDispatcher)
    {
        
    }

    public void Validate(ServiceEndpoint serviceEndpoint)
    {
    }
}
