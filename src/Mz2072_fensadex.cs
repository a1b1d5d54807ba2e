internal sealed class Mz2072_fensadex : jf2072_fensadex
{
    private object hym;
    private object hyn;

    private Mz2072_fensadex()
    {
    }

    /// <summary>
    /// verify receives a byte payload and a string and answers with a bool. The result pairs a flag
    /// with an object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Tuple<bool, object> jf2072_fensadex.xhn(System.Func<byte[], string, bool> verify)
    {
        object[] args = new object[] { verify };
        return (System.Tuple<bool, object>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "30de5e8907274d95bb07d69809a118bc", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// A getter-only auto-property, so its value can be set only during construction.
    /// </summary>
    object jf2072_fensadex.rge
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    }
}
