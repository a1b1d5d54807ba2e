/// <summary>
/// Implements IDistributorsContext queries against a distributor at a given base URI: reachability,
/// vendor name, service version, health and per-product pool features. Each interface method packs
/// the URI into an object array and calls ExecuteMethod with the id on the matching PermutedMethod
/// body. The vendor name and version bodies go through a DistributorClient over a
/// FixedServiceUriProvider. Reachability goes through ServiceAvailability, while health and pool
/// features go through DistributorEndpoint.Open with the service contract each needs. No state is
/// kept between calls, and each call builds its own client or endpoint.
/// </summary>
[System.Composition.ExportAttribute("IDistributorsContext", typeof(object))]
[System.Composition.ExportMetadataAttribute("PermutationId", (object)"fensadex-4.1.2072.29")]
internal sealed class DistributorsContext : Jalvavel.Agent.Distributor.IDistributorsContext, Jalvavel.Agent.Internal.IHideObjectMembers
{
    private const string FallbackServiceVersion = "3.2.1946";

    /// <summary>
    /// Holds one instance and the delegates passed to Call and ToDictionary. The static fields
    /// start null, and each body fills its field on first use so later calls reuse the same
    /// delegate.
    /// </summary>
    [System.Serializable]
    private sealed class Lambdas
    {
        /// <summary>
        /// Created once in the static constructor, and every cached delegate is bound to this
        /// instance.
        /// </summary>
        public static readonly DistributorsContext.Lambdas Instance;
        /// <summary>
        /// Null until IsServiceHealthyBody first runs. Threads racing here each assign a delegate
        /// bound to the same method.
        /// </summary>
        public static System.Func<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceHealth, bool> IsHealthyCall;
        public static System.Func<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceInformation, System.Collections.Generic.IDictionary<Norrovo.Distributor.Contracts.ProductId, string[][]>> PoolFeaturesCall;
        /// <summary>
        /// Turns each ProductId key into a (Name, Version) tuple for the result dictionary.
        /// </summary>
        public static System.Func<System.Collections.Generic.KeyValuePair<Norrovo.Distributor.Contracts.ProductId, string[][]>, System.Tuple<string, string>> KeySelector;
        public static System.Func<System.Collections.Generic.KeyValuePair<Norrovo.Distributor.Contracts.ProductId, string[][]>, string[][]> ValueSelector;

        static Lambdas()
        {
            Instance = new DistributorsContext.Lambdas();
        }

        /// <summary>
        /// Given to Call as the operation to run on the IServiceHealth service.
        /// </summary>
        internal bool IsHealthy(Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceHealth health)
        {
            return health.IsHealthy();
        }

        internal System.Collections.Generic.IDictionary<Norrovo.Distributor.Contracts.ProductId, string[][]> PoolFeatures(Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceInformation information)
        {
            return information.PoolFeatures();
        }

        internal System.Tuple<string, string> SelectKey(System.Collections.Generic.KeyValuePair<Norrovo.Distributor.Contracts.ProductId, string[][]> pair)
        {
            // Two ProductIds with the same name and version map to the same key, and ToDictionary
            // then throws ArgumentException.
            return ProductIdExtensions.ToNameAndVersion(pair.Key);
        }

        internal string[][] SelectValue(System.Collections.Generic.KeyValuePair<Norrovo.Distributor.Contracts.ProductId, string[][]> pair)
        {
            return pair.Value;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool Jalvavel.Agent.Distributor.IDistributorsContext.CanConnect(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (bool)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "edf83259a7e44d8e9007facc0a092f8b", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    string Jalvavel.Agent.Distributor.IDistributorsContext.VendorName(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "60d84a0f22794eb987d7f5c62f5f0e75", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    string Jalvavel.Agent.Distributor.IDistributorsContext.ServiceVersion(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "fdf598e2e4cc42bca4a83ec505698f17", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool Jalvavel.Agent.Distributor.IDistributorsContext.IsServiceHealthy(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (bool)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "d75e0a0d9531484e9a1d43de943b8bba", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The result is keyed by the (Name, Version) tuple produced by
    /// ProductIdExtensions.ToNameAndVersion, and each value is the server's string[][] for that
    /// product.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Collections.Generic.IDictionary<System.Tuple<string, string>, string[][]> Jalvavel.Agent.Distributor.IDistributorsContext.PoolFeatures(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (System.Collections.Generic.IDictionary<System.Tuple<string, string>, string[][]>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "35514e77803a4df7ae25c1cea27d02cc", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("edf83259a7e44d8e9007facc0a092f8b")]
    private bool CanConnectBody(System.Uri baseUri)
    {
        // The provider answers every contract lookup with baseUri, so the check targets exactly
        // that address.
        return new ServiceAvailability(new FixedServiceUriProvider(baseUri)).IsReachable();
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("60d84a0f22794eb987d7f5c62f5f0e75")]
    private string VendorNameBody(System.Uri baseUri)
    {
        // Uses the same fixed-URI provider as CanConnectBody. A new client is made for each call
        // and is not kept.
        return new DistributorClient(new FixedServiceUriProvider(baseUri)).GetVendorName();
    }

    /// <summary>
    /// A distributor that has no version endpoint is one older than the version endpoint, which
    /// answers as version FallbackServiceVersion.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("fdf598e2e4cc42bca4a83ec505698f17")]
    private string ServiceVersionBody(System.Uri baseUri)
    {
        try
        {
            return new DistributorClient(new FixedServiceUriProvider(baseUri)).GetServiceVersion();
        }
        catch (System.ServiceModel.EndpointNotFoundException)
        {
            // Only EndpointNotFoundException is mapped to the fallback; any other exception
            // propagates to the caller.
            return FallbackServiceVersion;
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("d75e0a0d9531484e9a1d43de943b8bba")]
    private bool IsServiceHealthyBody(System.Uri baseUri)
    {
        // The ?? assignment caches the delegate in Lambdas on the first call. The bool comes
        // straight from the service's IsHealthy.
        return DistributorEndpoint.Open(baseUri).Service<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceHealth>().Call(Lambdas.IsHealthyCall ?? (Lambdas.IsHealthyCall = Lambdas.Instance.IsHealthy));
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("35514e77803a4df7ae25c1cea27d02cc")]
    private System.Collections.Generic.IDictionary<System.Tuple<string, string>, string[][]> PoolFeaturesBody(System.Uri baseUri)
    {
        // The server's map is keyed by ProductId, and its values are passed through unchanged.
        System.Collections.Generic.IDictionary<Norrovo.Distributor.Contracts.ProductId, string[][]> pools = DistributorEndpoint.Open(baseUri).Service<Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceInformation>().Call(Lambdas.PoolFeaturesCall ?? (Lambdas.PoolFeaturesCall = Lambdas.Instance.PoolFeatures));
        // Rekeys the map by (Name, Version). For example, a ProductId with Name "App" and Version
        // "2.0" becomes the key ("App", "2.0") with the same string[][] value. A null result from
        // the service makes ToDictionary throw ArgumentNullException.
        return System.Linq.Enumerable.ToDictionary(pools, Lambdas.KeySelector ?? (Lambdas.KeySelector = Lambdas.Instance.SelectKey), Lambdas.ValueSelector ?? (Lambdas.ValueSelector = Lambdas.Instance.SelectValue));
    }

    /// <summary>
    /// Forwards to object.GetType to satisfy the IHideObjectMembers interface.
    /// </summary>
    System.Type Jalvavel.Agent.Internal.IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
}
