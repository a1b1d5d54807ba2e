internal sealed class Mz2072_fensadex : jf2072_fensadex
{
    internal object hym;
    internal object hyn;

    internal Mz2072_fensadex()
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
    /// The licence is the configuration in hym; it is valid when verify accepts it for the feature
    /// in hyn.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("30de5e8907274d95bb07d69809a118bc")]
    private System.Tuple<bool, object> xhnBody(System.Func<byte[], string, bool> verify)
    {
        var content = (byte[])hym;
        bool valid = content != null && verify(content, (string)hyn);
        return System.Tuple.Create<bool, object>(valid, valid ? content : null);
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
