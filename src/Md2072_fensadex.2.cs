[System.Composition.ExportAttribute("IContextFactory", typeof(object))]
[System.Composition.ExportMetadataAttribute("PermutationId", (object)"fensadex-4.1.2072.29")]
[System.Composition.SharedAttribute]
internal sealed class Md2072_fensadex : Jalvavel.Agent.Distributor.Internal.Core.IContextFactory
{
    private readonly System.Func<Jalvavel.Agent.Distributor.BatchCheckout> yrz;
    private readonly System.Func<Jalvavel.Agent.Distributor.HttpClient> ysa;
    private readonly object ysb;
    private readonly MI2072_fensadex ysc;
    private readonly Mr2072_fensadex ysd;

    /// <summary>
    /// vendorNameSource is kept as object, but every use casts it to Func&lt;string&gt;. Anything
    /// else fails at first use with InvalidCastException, not here.
    /// </summary>
    private Md2072_fensadex(System.Func<Jalvavel.Agent.Distributor.BatchCheckout> createInformationClient, System.Func<Jalvavel.Agent.Distributor.HttpClient> createServiceClient, object vendorNameSource, MI2072_fensadex manager)
    {
        yrz = createInformationClient;
        ysa = createServiceClient;
        ysb = vendorNameSource;
        ysc = manager;
    }

    /// <summary>
    /// The composition host uses this constructor. The vendor name source is the ambient instance.
    /// </summary>
    [System.Composition.ImportingConstructorAttribute]
    public Md2072_fensadex(Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver resolver, Jalvavel.Agent.Distributor.Core.Instancing instancing, MI2072_fensadex manager, Mr2072_fensadex context) : this(new MG2072_fensadex { kcj = resolver }, new System.Func<string>(instancing.AmbientInstance), manager)
    {
        ysd = context;
    }

    private Md2072_fensadex(MG2072_fensadex clients, object vendorNameSource, MI2072_fensadex manager) : this(clients.ndp, clients.ndq, vendorNameSource, manager)
    {
    }

    private sealed class MG2072_fensadex
    {
        public Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver kcj;

        internal Jalvavel.Agent.Distributor.BatchCheckout ndp()
        {
            return (Jalvavel.Agent.Distributor.BatchCheckout)kcj.xuk(new System.Func<MP2072_fensadex, object>(Jalvavel.Agent.Distributor.BatchCheckout.Create));
        }

        internal Jalvavel.Agent.Distributor.HttpClient ndq()
        {
            return (Jalvavel.Agent.Distributor.HttpClient)kcj.xuk(new System.Func<MP2072_fensadex, object>(Jalvavel.Agent.Distributor.HttpClient.Create));
        }
    }

    private sealed class ML2072_fensadex
    {
        public Jalvavel.Agent.IProductContext skl;
        public Md2072_fensadex skm;
        public Iq2072_fensadex skn;
        public System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> sko;

        /// <summary>
        /// SingleOrDefault gives null when no configuration store exists and throws
        /// InvalidOperationException when there are several.
        /// </summary>
        internal Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore iwj()
        {
            return System.Linq.Enumerable.SingleOrDefault<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore>(Jalvavel.Agent.Storage.Internal.IStoreLicensesInitializationExtensions.Configuration(skl.Stores).All());
        }

        internal Jalvavel.Agent.Distributor.ICheckoutContext iwk()
        {
            return skm.rtl(skn, sko);
        }

        /// <summary>
        /// The vendor name source is invoked on every call, so a changed name is picked up without
        /// rebuilding the context.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<string> iwl()
        {
            return (System.Collections.Generic.IEnumerable<string>)skm.ysc.jyo(skn, ((System.Func<string>)skm.ysb).Invoke(), sko);
        }

        internal void iwm(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
        {
            // The vendor name is read fresh here too, at the moment of acquiring.
            skm.ysc.jyr(skn, ((System.Func<string>)skm.ysb).Invoke(), sko, selector);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    Jalvavel.Agent.Distributor.IDistributedContext Jalvavel.Agent.Distributor.Internal.Core.IContextFactory.Create(Jalvavel.Agent.IProductContext productContext, string vendorName)
    {
        object[] args = new object[] { productContext, vendorName };
        return (Jalvavel.Agent.Distributor.IDistributedContext)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "020a278160dc41b6993b0bb9c6118b2f", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("020a278160dc41b6993b0bb9c6118b2f")]
    private Jalvavel.Agent.Distributor.IDistributedContext CreateBody(Jalvavel.Agent.IProductContext productContext, string vendorName)
    {
        var scope = new ML2072_fensadex { skl = productContext, skm = this, skn = productContext };
        scope.sko = scope.iwj;
        var notifier = (jJ2072_fensadex)ysc.jyo(scope.skn, vendorName, scope.sko);
        return new MX2072_fensadex(new System.Lazy<Jalvavel.Agent.Distributor.ICheckoutContext>(scope.iwk), scope.iwl, scope.iwm, notifier);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Jalvavel.Agent.Distributor.ICheckoutContext rtl(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        object[] args = new object[] { productId, getConfigurationStore };
        return (Jalvavel.Agent.Distributor.ICheckoutContext)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "5bef6913d7a4430093f611bc546ed335", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The checkout context of the product: its checkout files are in folder "0" of the store, and
    /// the product's held features are read again when its checkout changes.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("5bef6913d7a4430093f611bc546ed335")]
    private Jalvavel.Agent.Distributor.ICheckoutContext rtlBody(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        var scope = new Mf2072_fensadex { kgo = this, kgp = productId, kgq = getConfigurationStore };
        scope.kgr = productId.qky();
        scope.kgs = getConfigurationStore();
        return new Jalvavel.Agent.Distributor.CheckoutContext
        {
            _batchCheckoutProvider = yrz,
            _httpClientProvider = ysa,
            _sync = new object(),
            _current = new System.Action<object>(scope.icz),
            _checkoutStorageFactory = new Mm2072_fensadex(new Jalvavel.Agent.Distributor.Internal.CheckoutStorage(scope.idb)),
            _context = new System.Func<MR2072_fensadex>(scope.ida),
        };
    }

    private sealed class Mf2072_fensadex
    {
        public Md2072_fensadex kgo;
        public Iq2072_fensadex kgp;
        public System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> kgq;
        public System.Tuple<string, string, string> kgr;
        public Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore kgs;

        internal void icz(object vendorName)
        {
            kgo.ysc.jys(kgp, vendorName, kgq);
        }

        internal MR2072_fensadex ida()
        {
            return MR2072_fensadex.iif(kgr, ((System.Func<string>)kgo.ysb).Invoke(), kgo.ysd);
        }

        /// <summary>
        /// Opens folder "0" of the store. MK2072_fensadex throws DirectoryNotFoundException at once if
        /// that folder does not exist.
        /// </summary>
        internal Jalvavel.Agent.Distributor.ICheckoutStorage idb()
        {
            return new MK2072_fensadex(kgs.GetFolder("0"));
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.DateTime rtm()
    {
        object[] args = new object[0];
        return (System.DateTime)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "0ea13e134e73485d956f5f25f8df0a06", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("0ea13e134e73485d956f5f25f8df0a06")]
    private System.DateTime rtmBody()
    {
        return System.DateTime.UtcNow;
    }
}
