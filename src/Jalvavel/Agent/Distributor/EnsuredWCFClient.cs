using System;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using Norrovo.Distributor;
using Norrovo.Distributor.Contracts.Client.Diagnostics;
using Norrovo.Distributor.Contracts.Server;

namespace Jalvavel.Agent.Distributor
{
    /// <summary>
    /// A simple wrapper around a WCF channel that aborts the
    /// channel when a call made through it fails.
    /// </summary>
    /// <typeparam name="TAgentChannel">The service contract type of the channel to wrap.
    /// </typeparam>
    public class EnsuredWCFClient<TAgentChannel> : IDisposable where TAgentChannel : class
    {
        /// <summary>
        /// Created once by the caller and closed in Dispose; every channel this client uses comes
        /// from it.
        /// </summary>
        private readonly ChannelFactory<TAgentChannel> channelFactory;
        /// <summary>
        /// Replaced by CreateOrReplaceWebServiceProxy; an aborted channel stays here until that is
        /// called again.
        /// </summary>
        private TAgentChannel proxyService;
        
        private TAgentChannel ProxyService {
            get { 
                return proxyService;
            }
            set {
                proxyService = value;
            }
        }

        /// <summary>
        /// A channel is created immediately, so the factory must be usable when this constructor
        /// runs.
        /// </summary>
        protected internal EnsuredWCFClient(ChannelFactory<TAgentChannel> channelFactory)
        {
            this.channelFactory = channelFactory;
            this.CreateOrReplaceWebServiceProxy();
        }

        /// <summary>
        /// The cast assumes channels from a WCF ChannelFactory also implement ICommunicationObject,
        /// which they do at run time.
        /// </summary>
        private ICommunicationObject ProxyCommunicationsObject {
            get { return (ICommunicationObject)ProxyService; }
        }

        protected void CreateOrReplaceWebServiceProxy()
        {
            ProxyService = channelFactory.CreateChannel();
        }

        /// <summary>
        /// Abort rather than Close, because a channel that has faulted throws from Close.
        /// </summary>
        protected void CancelWebServiceProxyCommunication()
        {
            ProxyCommunicationsObject.Abort();
        }

        protected TResult ProxyFunctionExecution<TResult>(Func<TAgentChannel, TResult> arbitraryWebServiceAction)
        {
            return arbitraryWebServiceAction(ProxyService);
        }

        /// <summary>
        /// Use this method to make calls on the client.
        /// </summary>
        /// <param name="action"></param>
        public void ProxySafeService(Action<TAgentChannel> action)
        {
            // Wraps the action so the same abort-on-failure path handles calls with no result; the
            // 0 is discarded.
            ProxySafeService(agentServiceProxy => {
                                 action(agentServiceProxy);
                                 return 0;
                             });
        }

        /// <summary>
        /// Use this method to make calls on the client.
        /// The channel is aborted if the call fails.
        /// </summary>
        /// <param name="pq">The function to execute on the server</param>
        /// <returns>Your return value</returns>
        public virtual TOut ProxySafeService<TOut>(Func<TAgentChannel, TOut> pq)
        {
            // Any exception, including one thrown by the caller's own delegate, aborts the channel
            // before it is rethrown unchanged.
            try {
                return ProxyFunctionExecution(pq);
            }
            catch {
                // After this the channel is unusable, and later calls on this instance will fail
                // until a new channel is created.
                CancelWebServiceProxyCommunication();
                throw;
            }
        }

        /// <summary>
        /// Closes the channel and its factory.
        /// </summary>
        public void Dispose()
        {
            // Close throws if the channel faulted without being aborted; the factory is closed
            // all the same.
            try
            {
                ProxyCommunicationsObject.Close();
            }
            finally
            {
                channelFactory.Close();
            }
        }
    }

    /// <summary>
    /// Checks whether the daemon accepts TCP connections at its configured location.
    /// </summary>
    public class DaemonConnectionProbe
    {
        private readonly DaemonConnection daemonConnection;

        public DaemonConnectionProbe(DaemonConnection daemonConnection)
        {
            this.daemonConnection = daemonConnection;
        }

        public bool ConfiguredServicesAcceptingConnections() {
                // Only the host and port of the resulting address are used, so this name only has
                // to be accepted by BindDaemonUri.
                string namedService = "Namespace.I";
                Uri configuredServiceLocation = daemonConnection.BindDaemonUri(namedService);
                try {
                    using (var aliveCheckClient = new System.Net.Sockets.TcpClient(configuredServiceLocation.Host, configuredServiceLocation.Port)) {
                        // A successful constructor has already connected, so this is true in
                        // practice; the socket is closed straight away.
                        return aliveCheckClient.Connected;
                    }
                }
                catch(System.Net.Sockets.SocketException socketException) {
                    // Refused or timed out means nothing is listening, which is a normal "no"
                    // answer; any other socket error is rethrown.
                    if (socketException.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused ||
                        socketException.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut) {
                        return false;
                    }

                    throw;
                }
        }
    }

    /// <summary>
    /// Creates channel factories for the services exposed by the daemon.
    /// </summary>
    public class LocalDaemonConnection
    {
        private readonly DaemonConnection daemonConnection;
        private readonly WellKnownChannelFactory wellKnownChannelFactory;
        private readonly EnsureNamespaceIsWCFServiceName ensureNamespaceIsWCFServiceName;

        internal LocalDaemonConnection(DaemonConnection daemonConnection,
                                        WellKnownChannelFactory wellKnownChannelFactory,
                                        EnsureNamespaceIsWCFServiceName ensureNamespaceIsWCFServiceName)
        {
            this.ensureNamespaceIsWCFServiceName = ensureNamespaceIsWCFServiceName;
            this.wellKnownChannelFactory = wellKnownChannelFactory;
            this.daemonConnection = daemonConnection;
        }

        /// <summary>
        /// Creates a channel factory bound to the daemon's endpoint for the given service contract.
        /// </summary>
        /// <typeparam name="TServiceType">The service contract type.</typeparam>
        public ChannelFactory<TServiceType> Proxy<TServiceType>()
        {
            // The full type name, e.g. "Norrovo.Distributor.Contracts.Server.IServiceVersion", is cut
            // down to its address segment by AppendServiceName.
            string wcfService = ensureNamespaceIsWCFServiceName.Recognise<TServiceType>();
            var uri = daemonConnection.AppendServiceName(wcfService);
            var result = wellKnownChannelFactory.NetTcpChannelFactory<TServiceType>(uri);
            return result;
        }
    }

    /// <summary>
    /// Keeps one unauthenticated proxy environment for the vendor and version queries, and builds
    /// an authenticated one lazily for all other calls.
    /// </summary>
    public class AppServer
    {
        private readonly DaemonConnection daemonConnection;
        private readonly SessionState sessionState;
        private readonly ProxyEnvironment unauthenticatedProxyEnvironment;
        private AuthenticatedProxyEnvironment proxyEnvironmentBacking;
        private readonly object communicationLock = new object();

        public AppServer(DaemonConnection daemonConnection)
        {
            this.daemonConnection = daemonConnection;
            sessionState = new SessionState();
            // Vendor and version queries use this environment and are not serialised by
            // communicationLock.
            unauthenticatedProxyEnvironment = new ProxyEnvironment(daemonConnection, new AppServerChannelFactory(), new ServiceNameResolver());
        }

        /// <summary>
        /// Retrieves the vendor name from the daemon.
        /// </summary>
        public string VendorInformation() {
            // Each query opens and closes its own channel, so repeated calls pay the connection
            // setup every time.
            using (var proxy = unauthenticatedProxyEnvironment.BoundService<IVendorInformation>()) {
                return proxy.ProxySafeService(v => v.FormatVendorName());
            }
        }

        /// <summary>
        /// Retrieves the version of the daemon's services.
        /// </summary>
        public string VersionInformation() {
            using (var proxy = unauthenticatedProxyEnvironment.BoundService<IServiceVersion>()) {
                var result = proxy.ProxySafeService(b => b.ServiceVersion());
                return result;
            }
        }

        /// <summary>
        /// Executes an action on the service through an authenticated channel.
        /// </summary>
        /// <typeparam name="TAgentChannel">The service contract type.</typeparam>
        /// <param name="action">The action to execute</param>
        public void Using<TAgentChannel>(Action<TAgentChannel> action) where TAgentChannel : class
        {
            Using<TAgentChannel, int>(ActionAdapter.AsFunc(action));
        }

        /// <summary>
        /// Executes a function on the service through an authenticated channel.
        /// </summary>
        /// <typeparam name="TAgentChannel">The service contract type.</typeparam>
        /// <typeparam name="TOut">The output type of the service operation.</typeparam>
        /// <param name="action">The function to call ... use like mem => mem.Method(); etc</param>
        /// <returns>The result of the service operation</returns>
        public TOut Using<TAgentChannel, TOut>(Func<TAgentChannel, TOut> action) where TAgentChannel : class
        {
            // Authenticated calls are serialised, so only one runs at a time on this instance and
            // they share sessionState; a slow call blocks the others.
            lock (communicationLock) {
                // A new authenticated client is created and disposed for every call; only the
                // environment is reused.
                using (var proxy = GenerateProxy<TAgentChannel>()) {
                    return proxy.ProxySafeService(action);
                }
            }
        }

        private AuthenticatedWCFClient<TAgentChannel> GenerateProxy<TAgentChannel>() where TAgentChannel : class
        {
            return proxyEnvironment.BoundService<TAgentChannel>();
        }

        /// <summary>
        /// Lazy initialisation with no lock of its own; it is only reached from Using, where
        /// communicationLock is already held.
        /// </summary>
        private AuthenticatedProxyEnvironment proxyEnvironment {
            get {
                return proxyEnvironmentBacking ??
                       (proxyEnvironmentBacking = new AuthenticatedProxyEnvironment(daemonConnection,
                                                                                    new AppServerChannelFactory(),
                                                                                    new ServiceNameResolver(),
                                                                                    sessionState,
                                                                                    CreateConnectionConfigurationProvider));
            }
        }

        private ConnectionConfigurationProvider CreateConnectionConfigurationProvider() {
            return new ConnectionConfigurationProvider(CreateClientAuthenticatingWebServiceBehaviour);
        }

        private IClientMessageInspector CreateClientAuthenticatingWebServiceBehaviour() {
            // The message inspector gets the unauthenticated environment, so it can contact the
            // service without going back through the authenticated path.
            return new ClientAuthenticatingWebServiceBehaviour(sessionState, unauthenticatedProxyEnvironment);
        }

        private class AppServerChannelFactory : ConfiguredChannelFactory
        {
        }
    }


    /// <summary>
    /// Represents connection information used to bind a WCF client against the daemon.
    /// </summary>
    public abstract class DaemonConnection
    {
        public abstract Uri BindDaemonUri(string namedService);

        /// <summary>
        /// Creates the URI of a service from the name of its contract.
        /// </summary>
        /// <param name="namedService">The full name of the service contract.</param>
        /// <returns>The Uri to bind the WCF client to.</returns>
        public Uri AppendServiceName(string namedService) {
            // Takes the text after the last ".I", ignoring case, e.g.
            // "Norrovo.Distributor.Contracts.Server.IServiceVersion" gives "ServiceVersion". If there
            // is no ".I", LastIndexOf returns -1 and the whole name is kept.
            string serviceName = namedService.Substring(namedService.LastIndexOf(".I", StringComparison.OrdinalIgnoreCase) + 2);
            // A relative Uri replaces the last segment of the base unless the base ends in "/", so
            // the base address decides where this segment lands.
            return new Uri(BindDaemonUri(namedService), "Norrovo.Distributor.Services/" + serviceName);
        }
    }
}
