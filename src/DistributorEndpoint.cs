/// <summary>
/// Pairs a distributor base address with a DistributorClient built over a fixed service URI
/// provider. Open and the Uri getter pass their work to PermutedExecutionServices.ExecuteMethod,
/// and the private methods carrying the matching PermutedMethod ids hold the code. Service hands
/// out a ServiceCaller for a contract over that client; Checkouts uses it to query pool features.
/// </summary>
internal class DistributorEndpoint
{
    private DistributorClient client;
    private System.Uri uri;

    /// <summary>
    /// The constructor is private, so Open is the only factory.
    /// </summary>
    private DistributorEndpoint()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static DistributorEndpoint Open(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        // Open is static, so null is passed as the instance.
        return (DistributorEndpoint)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "c2a1c5e0fdd14c188386430d9e2ed95d", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Every call returns a new wrapper, but all the wrappers share the one channel held in client.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("c2a1c5e0fdd14c188386430d9e2ed95d")]
    private static DistributorEndpoint OpenBody(System.Uri baseUri)
    {
        // Each Open builds its own DistributorClient, so endpoints from separate Open calls share
        // no client.
        return new DistributorEndpoint { client = new DistributorClient(new FixedServiceUriProvider(baseUri)), uri = baseUri };
    }

    internal ServiceCaller<TService> Service<TService>() where TService : class
    {
        return new ServiceCaller<TService>(client);
    }

    public System.Uri Uri
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (System.Uri)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "fada244d23134b30bf936a20fd08d85f", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("fada244d23134b30bf936a20fd08d85f")]
    private System.Uri UriBody()
    {
        // Returns the address given to Open, unchanged.
        return uri;
    }
}
