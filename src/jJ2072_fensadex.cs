/// <summary>
/// The features held for one product under one vendor name: those the distributor granted and
/// those of the checkout kept for offline use. FeaturesUpdated is raised when they change.
/// </summary>
internal sealed class jJ2072_fensadex : System.Collections.Generic.IEnumerable<string>
{
    private readonly System.Func<Jalvavel.Agent.Distributor.HttpClient> distributorProvider;
    private readonly System.Func<MR2072_fensadex> license;
    private readonly System.Lazy<Mm2072_fensadex> checkouts;
    private readonly object sync = new object();
    private System.Collections.Generic.ISet<string> granted = new System.Collections.Generic.HashSet<string>();
    private System.Collections.Generic.ISet<string> held = new System.Collections.Generic.HashSet<string>();

    public jJ2072_fensadex(System.Func<Jalvavel.Agent.Distributor.HttpClient> distributorProvider, System.Func<MR2072_fensadex> license, System.Func<Mm2072_fensadex> checkouts)
    {
        this.distributorProvider = distributorProvider;
        this.license = license;
        this.checkouts = new System.Lazy<Mm2072_fensadex>(checkouts);
    }

    public event System.EventHandler<System.EventArgs> FeaturesUpdated;

    /// <summary>
    /// Hands the selector the feature sets that the distributor's pools offer for the product and
    /// asks the distributor for the features that it picks.
    /// </summary>
    public void Acquire(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        MR2072_fensadex context = license();
        Jalvavel.Agent.Distributor.HttpClient client = distributorProvider();
        Norrovo.Distributor.Contracts.ProductId product = Jalvavel.Agent.Distributor.ProductIds.ToProductId(context);
        System.Collections.Generic.ISet<string>[] offered;
        byte[] result;
        try
        {
            offered = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
                System.Linq.Enumerable.SelectMany(
                    System.Linq.Enumerable.Where(MP2072_fensadex.dsl(client.Uri).dsm<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceInformation>().bui(information => information.PoolFeatures()), pool => pool.Key.Name == product.Name && pool.Key.Version == product.Version),
                    pool => pool.Value),
                features => (System.Collections.Generic.ISet<string>)new System.Collections.Generic.HashSet<string>(features)));
        }
        catch (System.Exception e)
        {
            throw new Jalvavel.Agent.Distributor.DistributorRequestException(e, client.Uri);
        }

        string[] picked = System.Linq.Enumerable.ToArray(selector(offered));
        try
        {
            result = client.Acquire(context, picked);
        }
        catch (System.Exception e)
        {
            throw new Jalvavel.Agent.Distributor.DistributorRequestException(e, client.Uri);
        }

        Grant(result);
    }

    /// <summary>
    /// Reads the held features again and raises FeaturesUpdated when they changed.
    /// </summary>
    public void Refresh()
    {
        System.Collections.Generic.ISet<string> now = Current();
        bool changed;
        lock (sync)
        {
            changed = !now.SetEquals(held);
            held = now;
        }

        if (changed)
        {
            FeaturesUpdated?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Keeps the features of a granted lease when the lease verifies; a lease that does not verify
    /// grants nothing.
    /// </summary>
    private void Grant(byte[] result)
    {
        var lease = new Jalvavel.Agent.Distributor.CheckoutLease();
        lease._source = result;
        FeatureLease granted = lease.Verify(result) ? FeatureLease.Read((byte[])lease._data) : null;
        lock (sync)
        {
            this.granted = new System.Collections.Generic.HashSet<string>(granted == null ? new string[0] : System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(granted.Features, f => f.Enabled), f => f.Name));
        }

        Refresh();
    }

    private System.Collections.Generic.ISet<string> Current()
    {
        var features = new System.Collections.Generic.HashSet<string>();
        lock (sync)
        {
            features.UnionWith(granted);
        }

        if (checkouts.Value.hac())
        {
            features.UnionWith(checkouts.Value.hae());
        }

        return features;
    }

    public System.Collections.Generic.IEnumerator<string> GetEnumerator()
    {
        return Current().GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
