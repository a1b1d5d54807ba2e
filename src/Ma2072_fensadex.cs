internal class Ma2072_fensadex : ServiceUriProvider
{
    private readonly System.Uri psp;

    public Ma2072_fensadex(System.Uri uri)
    {
        psp = uri;
    }

    /// <summary>
    /// contract is ignored. Every lookup resolves to the single URI given to the constructor.
    /// </summary>
    public override System.Uri GetVendorLocation(string contract)
    {
        return psp;
    }
}
