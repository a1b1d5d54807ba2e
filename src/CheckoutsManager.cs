/// <summary>
/// Shared, so one instance serves every importer. It is disposable, so the container that owns it
/// is responsible for its disposal.
/// </summary>
[System.Composition.ExportAttribute]
[System.Composition.SharedAttribute]
internal sealed class CheckoutsManager : System.IDisposable
{
    private object registry;

    private CheckoutsManager(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry dependency)
    {
        Initialize(dependency);
    }

    /// <summary>
    /// The composition host uses this constructor: the registry makes each product's holder from
    /// the distributor's client and the product's checkout files.
    /// </summary>
    [System.Composition.ImportingConstructorAttribute]
    public CheckoutsManager(Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver resolver, Jalvavel.Agent.Distributor.CheckoutStorageFactory storageFactory, DistributorContext context) : this(new ClientFactories { Resolver = resolver, StorageFactory = storageFactory }, context)
    {
    }

    private CheckoutsManager(ClientFactories clients, DistributorContext context) : this(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry.Create(context, clients.CreateHttpClient, clients.CreateCheckoutFiles))
    {
    }

    private Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry Registry => (Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry)registry;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Initialize(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry dependency)
    {
        object[] args = new object[] { dependency };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "b8077e59b711481f9cc2c5c14bce5e38", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Keeps the registry; when the process exits, the features granted are given back.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("b8077e59b711481f9cc2c5c14bce5e38")]
    private void InitializeBody(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry dependency)
    {
        registry = dependency;
        System.AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
    }

    private sealed class ClientFactories
    {
        public Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver Resolver;
        public Jalvavel.Agent.Distributor.CheckoutStorageFactory StorageFactory;

        /// <summary>
        /// The resolver returns object. The cast assumes Create built an HttpClient, and any other
        /// result fails here with InvalidCastException.
        /// </summary>
        internal Jalvavel.Agent.Distributor.HttpClient CreateHttpClient()
        {
            return (Jalvavel.Agent.Distributor.HttpClient)Resolver.Resolve(new System.Func<DistributorEndpoint, object>(Jalvavel.Agent.Distributor.HttpClient.Create));
        }

        /// <summary>
        /// The store is passed on as a delegate, so it is obtained only if StorageFactory invokes it.
        /// </summary>
        internal CheckoutFiles CreateCheckoutFiles(System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
        {
            return (CheckoutFiles)StorageFactory.Create(getConfigurationStore);
        }
    }

    /// <summary>
    /// The holder of the features now held for the product under the vendor name; it enumerates
    /// them. The holder is made on first use.
    /// </summary>
    public object GetCheckouts(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        var registry = Registry;
        return registry._instances.GetOrAdd(System.Tuple.Create(productId, vendorName), key => registry._checkoutsFactory(key, getConfigurationStore));
    }

    /// <summary>
    /// Reached through ProductScope.Acquire. The selector receives an array of feature-name sets and
    /// returns a sequence of names.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Acquire(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore, System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        object[] args = new object[] { productId, vendorName, getConfigurationStore, selector };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "8cb9aa6f275e4fc5b852fd651b201aae", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("8cb9aa6f275e4fc5b852fd651b201aae")]
    private void AcquireBody(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore, System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        ((Checkouts)GetCheckouts(productId, vendorName, getConfigurationStore)).Acquire(selector);
    }

    /// <summary>
    /// CheckoutScope.Refresh calls this with the vendor name it is given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Refresh(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        object[] args = new object[] { productId, vendorName, getConfigurationStore };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "64b1b5738453400e9635a831f0d5f4eb", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("64b1b5738453400e9635a831f0d5f4eb")]
    private void RefreshBody(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        ((Checkouts)GetCheckouts(productId, vendorName, getConfigurationStore)).Refresh();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void System.IDisposable.Dispose()
    {
        object[] args = new object[0];
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "2389f5f10f65414daa97cfc6e3e71389", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Gives back what the distributor granted to each product and forgets the holders.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("2389f5f10f65414daa97cfc6e3e71389")]
    private void DisposeBody()
    {
        System.AppDomain.CurrentDomain.ProcessExit -= OnProcessExit;
        var registry = Registry;
        registry._initialized = false;
        foreach (Checkouts holder in registry._instances.Values)
        {
            holder.Relinquish();
        }

        registry._instances.Clear();
    }

    /// <summary>
    /// Has the EventHandler shape, so it can be attached to any event that uses plain EventArgs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnProcessExit(object sender, System.EventArgs e)
    {
        object[] args = new object[] { sender, e };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "bf1d78cfd006418ebbd909adc310e757", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("bf1d78cfd006418ebbd909adc310e757")]
    private void OnProcessExitBody(object sender, System.EventArgs e)
    {
        ((System.IDisposable)this).Dispose();
    }
}
