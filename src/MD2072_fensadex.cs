internal static class MD2072_fensadex
{
    /// <summary>
    /// Written as an extension, so call sites read entry.xrs(). It maps string keys to raw byte
    /// arrays.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static System.Collections.Generic.IDictionary<string, byte[]> xrs(this MR2072_fensadex entry)
    {
        object[] args = new object[] { entry };
        return (System.Collections.Generic.IDictionary<string, byte[]>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "9a3b8216c27f41538a805fd1dbcd8ee4", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The licence context: the vendor as organization, the vendor name and the host's information
    /// as account, the product as contact.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("9a3b8216c27f41538a805fd1dbcd8ee4")]
    private static System.Collections.Generic.IDictionary<string, byte[]> xrsBody(MR2072_fensadex entry)
    {
        System.Tuple<string, string, string> product = entry.aiv;
        return RegistrationMessage.Create(product.Item1, System.Tuple.Create(entry.aiu, entry.aiw), product, false, null);
    }
}
