internal static class LicenseContextExtensions
{
    /// <summary>
    /// Written as an extension, so call sites read entry.ToRegistrationMessage(). It maps string
    /// keys to raw byte arrays.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static System.Collections.Generic.IDictionary<string, byte[]> ToRegistrationMessage(this LicenseContext entry)
    {
        object[] args = new object[] { entry };
        return (System.Collections.Generic.IDictionary<string, byte[]>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "9a3b8216c27f41538a805fd1dbcd8ee4", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The licence context: the vendor as organization, the vendor name and the host's information
    /// as account, and the product.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("9a3b8216c27f41538a805fd1dbcd8ee4")]
    private static System.Collections.Generic.IDictionary<string, byte[]> ToRegistrationMessageBody(LicenseContext entry)
    {
        System.Tuple<string, string, string> product = entry.Product;
        return RegistrationMessage.Create(product.Item1, System.Tuple.Create(entry.VendorName, entry.HostInformation), product, false, null);
    }
}
