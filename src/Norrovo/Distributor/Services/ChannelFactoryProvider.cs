/*
 * Creates typed WCF channel factories from a contract type and an address. GetBindingCore picks
 * the binding by passing the contract type to PermutedExecutionServices.ExecuteMethod with no
 * instance. That binding is paired with an EndpointAddress built from the given Uri.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor.Services
{
    internal class ChannelFactoryProvider : IChannelFactoryProvider
    {
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through
        /// IChannelFactoryProvider.
        /// </summary>
        ChannelFactory<TChannel> IChannelFactoryProvider.CreateChannelFactory<TChannel>(Uri address)
        {
            Binding binding = GetBinding(typeof(TChannel));
            return new ChannelFactory<TChannel>(binding, new EndpointAddress(address));
        }

        private static Binding GetBinding(Type contractType)
        {
            return GetBindingCore(contractType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Binding GetBindingCore(Type contractType)
        {
            object[] args = {
                contractType
            };

            return (Binding)PermutedExecutionServices.ExecuteMethod(null, "ba4861e409ec428b90caa66339ed165c", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
        }
    }
}
