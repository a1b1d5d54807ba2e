internal class FixedServiceUriProvider : ServiceUriProvider
{
    private readonly System.Uri address;

    public FixedServiceUriProvider(System.Uri uri)
    {
        address = uri;
    }

    /// <summary>
    /// contract is ignored. Every lookup resolves to the single URI given to the constructor.
    /// </summary>
    public override System.Uri GetVendorLocation(string contract)
    {
        return address;
    }
}
