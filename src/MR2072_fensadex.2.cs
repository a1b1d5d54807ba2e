/// <summary>
/// Describes one product under a vendor name. The constructor is private, so iif is the only way to
/// obtain an instance.
/// </summary>
internal sealed class MR2072_fensadex
{
    private object owg;
    private object owh;
    private object owi;

    private MR2072_fensadex()
    {
    }

    /// <summary>
    /// product uses the three-string shape that Mo2072_fensadex.qky builds, (Vendor, Product,
    /// Version). Mf2072_fensadex.ida passes the string from the vendor name source as name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static MR2072_fensadex iif(System.Tuple<string, string, string> product, string name, Mr2072_fensadex source)
    {
        object[] args = new object[] { product, name, source };
        return (MR2072_fensadex)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "7b13d1907dbe4f53945d24f917f83f85", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    public string aiu
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "6f3a2862841e4124b62d6d93e96e7628", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    /// <summary>
    /// Has the same three-string tuple shape as the product argument of iif.
    /// </summary>
    public System.Tuple<string, string, string> aiv
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (System.Tuple<string, string, string>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "d7d4fab61e7d4ae79aba7122b1aac631", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    public string aiw
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "b3a2f42b00ca4f87b5f1f030d5d030fc", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("7b13d1907dbe4f53945d24f917f83f85")]
    private static MR2072_fensadex iifBody(System.Tuple<string, string, string> product, string name, Mr2072_fensadex source)
    {
        return new MR2072_fensadex { owg = product, owh = name, owi = source };
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("6f3a2862841e4124b62d6d93e96e7628")]
    private string aiuBody()
    {
        return (string)owh;
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("d7d4fab61e7d4ae79aba7122b1aac631")]
    private System.Tuple<string, string, string> aivBody()
    {
        return (System.Tuple<string, string, string>)owg;
    }

    /// <summary>
    /// The text of the "nu" information that the host handed in.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("b3a2f42b00ca4f87b5f1f030d5d030fc")]
    private string aiwBody()
    {
        return System.Convert.ToString(((Mr2072_fensadex)owi).usg, System.Globalization.CultureInfo.InvariantCulture);
    }
}
