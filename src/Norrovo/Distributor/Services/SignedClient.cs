/*
 * Service client that builds signed channel services. CreateSignedServices gets a factory from the
 * base client, configures it, and wraps it with the stored settings in
 * ClientServicesSigned<TChannel>. Configuration passes the factory and this instance to
 * PermutedExecutionServices.ExecuteMethod.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Norrovo.Distributor.Contracts.Client;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor.Services
{
    public class SignedClient : ServiceClient
    {
        private readonly ClientSettings _settings;
        public readonly Func<SessionHandle> SessionFactory;

        public SignedClient(ServiceEndpoints endpoints, IChannelFactoryProvider channelFactoryProvider, ServiceOptions options, ClientSettings settings, Func<SessionHandle> sessionFactory)
            : base(endpoints, channelFactoryProvider, options)
        {
            SessionFactory = sessionFactory;
            _settings = settings;
        }

        public ClientServicesSigned<TChannel> CreateSignedServices<TChannel>() where TChannel : class
        {
            ChannelFactory<TChannel> factory = this.CreateChannelFactory<TChannel>();
            // This runs before the factory is handed to ClientServicesSigned, so the wrapper
            // always receives a factory that is already configured.
            ConfigureChannelFactory(factory);
            return new ClientServicesSigned<TChannel>(factory, _settings);
        }

        private void ConfigureChannelFactory(ChannelFactory factory)
        {
            ConfigureChannelFactoryCore(factory);
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame instead of letting the JIT fold it
        /// into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConfigureChannelFactoryCore(ChannelFactory factory)
        {
            object[] args = {
                factory
            };

            PermutedExecutionServices.ExecuteMethod(this, "beabeb606239464d9772482ed5fca5f0", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
        }
    }
}
