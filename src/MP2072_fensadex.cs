internal class MP2072_fensadex
{
    private DistributorClient viq;
    private System.Uri vir;

    /// <summary>
    /// The constructor is private, so dsl is the only factory.
    /// </summary>
    private MP2072_fensadex()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static MP2072_fensadex dsl(System.Uri baseUri)
    {
        object[] args = new object[] { baseUri };
        return (MP2072_fensadex)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "c2a1c5e0fdd14c188386430d9e2ed95d", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Every call returns a new wrapper, but all the wrappers share the one channel held in viq.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("c2a1c5e0fdd14c188386430d9e2ed95d")]
    private static MP2072_fensadex dslBody(System.Uri baseUri)
    {
        return new MP2072_fensadex { viq = new DistributorClient(new Ma2072_fensadex(baseUri)), vir = baseUri };
    }

    internal Mt2072_fensadex<TService> dsm<TService>() where TService : class
    {
        return new Mt2072_fensadex<TService>(viq);
    }

    public System.Uri oab
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (System.Uri)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "fada244d23134b30bf936a20fd08d85f", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("fada244d23134b30bf936a20fd08d85f")]
    private System.Uri oabBody()
    {
        return vir;
    }
}
