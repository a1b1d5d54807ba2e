/// <summary>
/// Describes one product under a vendor name. The constructor is private, so Create is the only way
/// to obtain an instance.
/// </summary>
internal sealed class LicenseContext
{
    private object product;
    private object vendorName;
    private object source;

    private LicenseContext()
    {
    }

    /// <summary>
    /// product uses the three-string shape that ProductIdentityExtensions.ToTuple builds,
    /// (Vendor, Product, Version). CheckoutScope.CreateLicenseContext passes the string from the
    /// vendor name source as name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static LicenseContext Create(System.Tuple<string, string, string> product, string name, DistributorContext source)
    {
        object[] args = new object[] { product, name, source };
        return (LicenseContext)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "7b13d1907dbe4f53945d24f917f83f85", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    public string VendorName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "6f3a2862841e4124b62d6d93e96e7628", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    /// <summary>
    /// Has the same three-string tuple shape as the product argument of Create.
    /// </summary>
    public System.Tuple<string, string, string> Product
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (System.Tuple<string, string, string>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "d7d4fab61e7d4ae79aba7122b1aac631", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    public string HostInformation
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (string)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "b3a2f42b00ca4f87b5f1f030d5d030fc", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("7b13d1907dbe4f53945d24f917f83f85")]
    private static LicenseContext CreateBody(System.Tuple<string, string, string> product, string name, DistributorContext source)
    {
        return new LicenseContext { product = product, vendorName = name, source = source };
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("6f3a2862841e4124b62d6d93e96e7628")]
    private string VendorNameBody()
    {
        return (string)vendorName;
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("d7d4fab61e7d4ae79aba7122b1aac631")]
    private System.Tuple<string, string, string> ProductBody()
    {
        return (System.Tuple<string, string, string>)product;
    }

    /// <summary>
    /// The text of the "nu" information that the host handed in.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("b3a2f42b00ca4f87b5f1f030d5d030fc")]
    private string HostInformationBody()
    {
        return System.Convert.ToString(((DistributorContext)source).information, System.Globalization.CultureInfo.InvariantCulture);
    }
}
