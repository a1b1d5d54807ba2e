internal class Ma2072_fensadex : lV2072_fensadex
{
    private readonly System.Uri psp;

    public Ma2072_fensadex(System.Uri uri)
    {
        psp = uri;
    }

    /// <summary>
    /// key is ignored. Every lookup resolves to the single URI given to the constructor.
    /// </summary>
    public override System.Uri jnc(string key)
    {
        return psp;
    }
}
