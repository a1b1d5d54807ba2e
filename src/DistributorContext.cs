/// <summary>
/// Exported part that keeps the object imported under the contract name "nu" for later reading.
/// </summary>
[System.Composition.ExportAttribute]
internal sealed class DistributorContext
{
    internal readonly object information;

    [System.Composition.ImportingConstructorAttribute]
    public DistributorContext([System.Composition.ImportAttribute("nu")] object source)
    {
        information = source;
    }
}
