[System.Composition.ExportAttribute]
internal sealed class Mr2072_fensadex
{
    internal readonly object usg;

    /// <summary>
    /// The composition host fills this with whatever is exported under the contract name "nu". It
    /// is stored as given.
    /// </summary>
    [System.Composition.ImportingConstructorAttribute]
    public Mr2072_fensadex([System.Composition.ImportAttribute("nu")] object source)
    {
        usg = source;
    }
}
