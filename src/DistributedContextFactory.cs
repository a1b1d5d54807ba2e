/// <summary>
/// Exported once per container as "IContextFactory" under its PermutationId, this class builds the
/// context for one product. Create, CreateCheckoutContext and GetUtcNow pass their arguments and an
/// id to PermutedExecutionServices.ExecuteMethod, and the private method whose PermutedMethod
/// attribute carries the same id holds the code. CreateBody gathers the product, its store lookup
/// and the factory into a ProductScope, and that scope's methods become the DistributedContext's
/// delegates. The checkout context is built through CreateCheckoutContext on first use. Each call
/// of a client provider delegate resolves a new client, and the vendor name comes from the ambient
/// instance each time the delegates read it.
/// </summary>
[System.Composition.ExportAttribute("IContextFactory", typeof(object))]
[System.Composition.ExportMetadataAttribute("PermutationId", (object)"fensadex-4.1.2072.29")]
[System.Composition.SharedAttribute]
internal sealed class DistributedContextFactory : Jalvavel.Agent.Distributor.Internal.Core.IContextFactory
{
    private readonly System.Func<Jalvavel.Agent.Distributor.BatchCheckout> createBatchCheckout;
    private readonly System.Func<Jalvavel.Agent.Distributor.HttpClient> createHttpClient;
    private readonly object getVendorName;
    private readonly CheckoutsManager checkoutsManager;
    private readonly DistributorContext distributorContext;

    /// <summary>
    /// getVendorName is kept as object and cast to Func&lt;string&gt; at each use, so a source of
    /// another type fails only when it is first invoked.
    /// </summary>
    private DistributedContextFactory(System.Func<Jalvavel.Agent.Distributor.BatchCheckout> createInformationClient, System.Func<Jalvavel.Agent.Distributor.HttpClient> createServiceClient, object vendorNameSource, CheckoutsManager manager)
    {
        createBatchCheckout = createInformationClient;
        createHttpClient = createServiceClient;
        getVendorName = vendorNameSource;
        checkoutsManager = manager;
    }

    /// <summary>
    /// The composition host uses this constructor. The vendor name source is the ambient instance.
    /// </summary>
    [System.Composition.ImportingConstructorAttribute]
    public DistributedContextFactory(Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver resolver, Jalvavel.Agent.Distributor.Core.Instancing instancing, CheckoutsManager manager, DistributorContext context) : this(new Clients { Resolver = resolver }, new System.Func<string>(instancing.AmbientInstance), manager)
    {
        // Set after the chained constructors have stored the providers and the manager;
        // CreateLicenseContext later passes it to LicenseContext.Create.
        distributorContext = context;
    }

    /// <summary>
    /// Binds both provider delegates to one Clients instance, so both resolve through the same
    /// resolver.
    /// </summary>
    private DistributedContextFactory(Clients clients, object vendorNameSource, CheckoutsManager manager) : this(clients.CreateBatchCheckout, clients.CreateHttpClient, vendorNameSource, manager)
    {
    }

    /// <summary>
    /// Each create method goes through Resolver.Resolve, which opens a new DistributorEndpoint on
    /// every call; the cast throws if the created object is not of the expected type.
    /// </summary>
    private sealed class Clients
    {
        public Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver Resolver;

        internal Jalvavel.Agent.Distributor.BatchCheckout CreateBatchCheckout()
        {
            return (Jalvavel.Agent.Distributor.BatchCheckout)Resolver.Resolve(new System.Func<DistributorEndpoint, object>(Jalvavel.Agent.Distributor.BatchCheckout.Create));
        }

        internal Jalvavel.Agent.Distributor.HttpClient CreateHttpClient()
        {
            return (Jalvavel.Agent.Distributor.HttpClient)Resolver.Resolve(new System.Func<DistributorEndpoint, object>(Jalvavel.Agent.Distributor.HttpClient.Create));
        }
    }

    private sealed class ProductScope
    {
        public Jalvavel.Agent.IProductContext ProductContext;
        public DistributedContextFactory Factory;
        public Iq2072_fensadex ProductId;
        public System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> GetConfigurationStore;

        internal Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore FindConfigurationStore()
        {
            // Returns null when the product has no such store and throws InvalidOperationException
            // when it has more than one.
            return System.Linq.Enumerable.SingleOrDefault<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore>(Jalvavel.Agent.Storage.Internal.IStoreLicensesInitializationExtensions.Configuration(ProductContext.Stores).All());
        }

        internal Jalvavel.Agent.Distributor.ICheckoutContext CreateCheckoutContext()
        {
            return Factory.CreateCheckoutContext(ProductId, GetConfigurationStore);
        }

        internal System.Collections.Generic.IEnumerable<string> GetFeatures()
        {
            // The vendor name is read from the ambient instance at this call, and the result of
            // GetCheckouts is cast to IEnumerable<string>.
            return (System.Collections.Generic.IEnumerable<string>)Factory.checkoutsManager.GetCheckouts(ProductId, ((System.Func<string>)Factory.getVendorName).Invoke(), GetConfigurationStore);
        }

        internal void Acquire(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
        {
            Factory.checkoutsManager.Acquire(ProductId, ((System.Func<string>)Factory.getVendorName).Invoke(), GetConfigurationStore, selector);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    Jalvavel.Agent.Distributor.IDistributedContext Jalvavel.Agent.Distributor.Internal.Core.IContextFactory.Create(Jalvavel.Agent.IProductContext productContext, string vendorName)
    {
        // The arguments go in CreateBody's parameter order.
        object[] args = new object[] { productContext, vendorName };
        return (Jalvavel.Agent.Distributor.IDistributedContext)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "020a278160dc41b6993b0bb9c6118b2f", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("020a278160dc41b6993b0bb9c6118b2f")]
    private Jalvavel.Agent.Distributor.IDistributedContext CreateBody(Jalvavel.Agent.IProductContext productContext, string vendorName)
    {
        // GetConfigurationStore is assigned after the scope exists because it is the scope's own
        // method; each call of the delegate looks the store up again.
        var scope = new ProductScope { ProductContext = productContext, Factory = this, ProductId = productContext };
        scope.GetConfigurationStore = scope.FindConfigurationStore;
        // The Checkouts object is fetched once, when the context is created, and handed to the
        // DistributedContext.
        var notifier = (Checkouts)checkoutsManager.GetCheckouts(scope.ProductId, vendorName, scope.GetConfigurationStore);
        // Lazy means CreateCheckoutContext, and the store lookup inside it, run only when the
        // checkout context is first used.
        return new DistributedContext(new System.Lazy<Jalvavel.Agent.Distributor.ICheckoutContext>(scope.CreateCheckoutContext), scope.GetFeatures, scope.Acquire, notifier);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Jalvavel.Agent.Distributor.ICheckoutContext CreateCheckoutContext(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        // The arguments go in CreateCheckoutContextBody's parameter order.
        object[] args = new object[] { productId, getConfigurationStore };
        return (Jalvavel.Agent.Distributor.ICheckoutContext)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "5bef6913d7a4430093f611bc546ed335", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The checkout context of the product: its checkout files are in folder "0" of the store, and
    /// the product's held features are read again when its checkout changes.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("5bef6913d7a4430093f611bc546ed335")]
    private Jalvavel.Agent.Distributor.ICheckoutContext CreateCheckoutContextBody(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        var scope = new CheckoutScope { Factory = this, ProductId = productId, GetConfigurationStore = getConfigurationStore };
        // Product and Store are fixed here, once: OpenStorage always uses this store, while
        // Refresh looks the store up again through GetConfigurationStore.
        scope.Product = productId.ToTuple();
        scope.Store = getConfigurationStore();
        // The provider delegates are handed over rather than clients, and each call of one
        // resolves through a newly opened endpoint.
        return new Jalvavel.Agent.Distributor.CheckoutContext
        {
            _batchCheckoutProvider = createBatchCheckout,
            _httpClientProvider = createHttpClient,
            _sync = new object(),
            _current = new System.Action<object>(scope.Refresh),
            _checkoutFiles = new CheckoutFiles(new Jalvavel.Agent.Distributor.Internal.CheckoutStorage(scope.OpenStorage)),
            _context = new System.Func<LicenseContext>(scope.CreateLicenseContext),
        };
    }

    private sealed class CheckoutScope
    {
        public DistributedContextFactory Factory;
        public Iq2072_fensadex ProductId;
        public System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> GetConfigurationStore;
        public System.Tuple<string, string, string> Product;
        public Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore Store;

        /// <summary>
        /// The vendor name arrives as object from the checkout context's _current action and is
        /// passed on unchanged.
        /// </summary>
        internal void Refresh(object vendorName)
        {
            Factory.checkoutsManager.Refresh(ProductId, vendorName, GetConfigurationStore);
        }

        internal LicenseContext CreateLicenseContext()
        {
            // The vendor name is read from the ambient instance at every call.
            return LicenseContext.Create(Product, ((System.Func<string>)Factory.getVendorName).Invoke(), Factory.distributorContext);
        }

        /// <summary>
        /// Opens folder "0" of the store. FolderCheckoutStorage throws DirectoryNotFoundException at
        /// once if that folder does not exist.
        /// </summary>
        internal Jalvavel.Agent.Distributor.ICheckoutStorage OpenStorage()
        {
            return new FolderCheckoutStorage(Store.GetFolder("0"));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.DateTime GetUtcNow()
    {
        object[] args = new object[0];
        return (System.DateTime)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "0ea13e134e73485d956f5f25f8df0a06", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("0ea13e134e73485d956f5f25f8df0a06")]
    private System.DateTime GetUtcNowBody()
    {
        // Uses DateTime.UtcNow, so the time does not depend on the machine's time zone.
        return System.DateTime.UtcNow;
    }
}
