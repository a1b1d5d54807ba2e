/// <summary>
/// The features held for one product under one vendor name: those the distributor granted and
/// those of the checkout kept for offline use, each only while its lease verifies.
/// FeaturesUpdated is raised when they change.
/// </summary>
internal sealed class Checkouts : System.Collections.Generic.IEnumerable<string>
{
    /// <summary>
    /// Holds features from two sources: the configuration the distributor granted through Acquire,
    /// kept in memory, and the checkout in the checkout files, which counts only while the lease
    /// stored under item "1" verifies against it. Acquire and Relinquish change the granted part
    /// and then call Refresh. Refresh recomputes the union of enabled feature names and raises
    /// FeaturesUpdated only when that set differs from the last one. The sync lock guards granted
    /// and held, and the event is raised outside it. Request wraps distributor failures into
    /// DistributorRequestException carrying the distributor's address.
    /// </summary>
    private readonly System.Func<Jalvavel.Agent.Distributor.HttpClient> distributorProvider;
    private readonly System.Func<LicenseContext> license;
    /// <summary>
    /// The checkout files are created on first use in Contents, not in the constructor.
    /// </summary>
    private readonly System.Lazy<CheckoutFiles> checkouts;
    private readonly object sync = new object();
    private byte[] granted;
    /// <summary>
    /// The feature set seen by the last Refresh; it starts empty, so the first Refresh that finds
    /// any feature raises FeaturesUpdated.
    /// </summary>
    private System.Collections.Generic.ISet<string> held = new System.Collections.Generic.HashSet<string>();

    public Checkouts(System.Func<Jalvavel.Agent.Distributor.HttpClient> distributorProvider, System.Func<LicenseContext> license, System.Func<CheckoutFiles> checkouts)
    {
        this.distributorProvider = distributorProvider;
        this.license = license;
        this.checkouts = new System.Lazy<CheckoutFiles>(checkouts);
    }

    public event System.EventHandler<System.EventArgs> FeaturesUpdated;

    /// <summary>
    /// Hands the selector the feature sets that the distributor's pools offer for the product, asks
    /// the distributor for the features that it picks and keeps the granted configuration once the
    /// lease verifies against it.
    /// </summary>
    public void Acquire(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        LicenseContext context = license();
        Jalvavel.Agent.Distributor.HttpClient client = distributorProvider();
        Norrovo.Distributor.Contracts.ProductId product = Jalvavel.Agent.Distributor.ProductIds.ToProductId(context);
        // Only pools whose name and version match the product are kept, and each feature list of a
        // pool becomes one set; for example, two matching pools with two and three lists give five
        // offered sets. This query goes through a newly opened endpoint at the client's address.
        System.Collections.Generic.ISet<string>[] offered = Request(client, () => System.Linq.Enumerable.ToArray(
            System.Linq.Enumerable.Select(
                System.Linq.Enumerable.SelectMany(
                    System.Linq.Enumerable.Where(
                        DistributorEndpoint.Open(client.Uri).Service<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceInformation>().Call(information => information.PoolFeatures()),
                        pool => pool.Key.Name == product.Name && pool.Key.Version == product.Version),
                    pool => pool.Value),
                features => (System.Collections.Generic.ISet<string>)new System.Collections.Generic.HashSet<string>(features))));
        string[] picked = System.Linq.Enumerable.ToArray(selector(offered));
        // The lease comes first, then the configuration is fetched and checked against it; if
        // verification fails, nothing is stored and DistributorIntegrityException is thrown.
        byte[] lease = Request(client, () => client.Acquire(context, picked));
        byte[] configuration = Request(client, () => client.FetchConfiguration(context));
        if (!new Jalvavel.Agent.Distributor.CheckoutLease { _source = lease }.Verify(configuration))
        {
            throw new Jalvavel.Agent.Distributor.DistributorIntegrityException(client.Uri);
        }

        lock (sync)
        {
            granted = configuration;
        }

        // Refresh runs after the lock is released, so its own locking and the event handlers do
        // not run inside it.
        Refresh();
    }

    /// <summary>
    /// Gives back the features that the distributor granted.
    /// </summary>
    public void Relinquish()
    {
        lock (sync)
        {
            // With nothing granted, this returns without calling the distributor and without
            // raising FeaturesUpdated.
            if (granted == null)
            {
                return;
            }

            Jalvavel.Agent.Distributor.HttpClient client = distributorProvider();
            // The request runs while the lock is held; if it throws, granted stays set and Refresh
            // is not reached.
            Request(client, () =>
            {
                client.Relinquish(license());
                return 42;
            });
            granted = null;
        }

        Refresh();
    }

    /// <summary>
    /// Reads the held features again and raises FeaturesUpdated when they changed.
    /// </summary>
    public void Refresh()
    {
        // Contents reads the checkout files again on each call, so a checkout stored or removed in
        // the meantime shows up here.
        var now = new System.Collections.Generic.HashSet<string>(System.Linq.Enumerable.SelectMany(Contents(), Enabled));
        bool changed;
        lock (sync)
        {
            // The sets are compared by content, so the same names in another order do not count as
            // a change.
            changed = !now.SetEquals(held);
            held = now;
        }

        if (changed)
        {
            FeaturesUpdated?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// The verified configurations that hold the feature enabled.
    /// </summary>
    public System.Collections.Generic.IEnumerable<byte[]> Licenses(string feature)
    {
        // Contents is read when Licenses is called; only the filter on the feature name runs when
        // the result is enumerated.
        return System.Linq.Enumerable.Where(Contents(), content => System.Linq.Enumerable.Contains(Enabled(content), feature));
    }

    public System.Collections.Generic.IEnumerator<string> GetEnumerator()
    {
        // Builds a fresh set on every enumeration, apart from held, so it can differ from what the
        // last FeaturesUpdated reported.
        return new System.Collections.Generic.HashSet<string>(System.Linq.Enumerable.SelectMany(Contents(), Enabled)).GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    private System.Collections.Generic.IEnumerable<byte[]> Contents()
    {
        var contents = new System.Collections.Generic.List<byte[]>();
        lock (sync)
        {
            // Only the granted reference is read under the lock; the checkout files are read
            // outside it.
            if (granted != null)
            {
                contents.Add(granted);
            }
        }

        CheckoutFiles files = checkouts.Value;
        if (files.HasCheckout())
        {
            byte[] content = files.LoadContent();
            // A stored checkout is added only when the lease saved under key "1" verifies its
            // content; otherwise it is left out and no error is raised.
            if (new Jalvavel.Agent.Distributor.CheckoutLease { _source = files.storage.Load("1") }.Verify(content))
            {
                contents.Add(content);
            }
        }

        return contents;
    }

    private static System.Collections.Generic.IEnumerable<string> Enabled(byte[] content)
    {
        // A null Features list counts as empty, and entries that are not enabled are dropped.
        return System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(FeatureLease.Read(content).Features ?? new FeatureEntry[0], feature => feature.Enabled), feature => feature.Name);
    }

    private static T Request<T>(Jalvavel.Agent.Distributor.HttpClient client, System.Func<T> request)
    {
        try
        {
            // Any exception, including one thrown by the request delegate's own code, becomes a
            // DistributorRequestException carrying the client's address.
            return request();
        }
        catch (System.Exception e)
        {
            throw new Jalvavel.Agent.Distributor.DistributorRequestException(e, client.Uri);
        }
    }
}
