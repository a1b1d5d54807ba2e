/*
 * A WCF endpoint behavior that adds one client message inspector, made by the stored factory
 * delegate, to each client runtime it is applied to. ApplyClientBehavior passes its arguments to
 * PermutedExecutionServices.ExecuteMethod under the identifier that ApplyClientBehaviorBody
 * carries in its PermutedMethod attribute, and that body does the adding. The other three
 * IEndpointBehavior members are empty, so binding parameters, service-side dispatch and validation
 * are left unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Distributor
{
    public sealed class ConnectionConfigurationProvider : IEndpointBehavior
    {
        /// <summary>
        /// Invoked once per ApplyClientBehaviorBody call, so each client runtime gets whatever
        /// inspector the delegate returns at that moment.
        /// </summary>
        public readonly Func<IClientMessageInspector> clientAuthenticationMessageInspector;
        public ConnectionConfigurationProvider(Func<IClientMessageInspector> clientAuthenticationMessageInspector)
        {
            this.clientAuthenticationMessageInspector = clientAuthenticationMessageInspector;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
        {
            PermutedExecutionServices.ExecuteMethod(this, "bd6cf866679b4e6994d54c353d62c6e7", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { serviceEndpoint, behavior }, null, null);
        }

        [PermutedMethod("bd6cf866679b4e6994d54c353d62c6e7")]
        private void ApplyClientBehaviorBody(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
        {
            behavior.ClientMessageInspectors.Add(clientAuthenticationMessageInspector());
        }

        public void AddBindingParameters(ServiceEndpoint serviceEndpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint serviceEndpoint)
        {
        }
    }
}
