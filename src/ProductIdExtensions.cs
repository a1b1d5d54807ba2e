/// <summary>
/// Turns a distributor ProductId into a (Name, Version) tuple that can serve as a dictionary key.
/// </summary>
internal static class ProductIdExtensions
{
    public static System.Tuple<string, string> ToNameAndVersion(this Norrovo.Distributor.Contracts.ProductId productId)
    {
        return System.Tuple.Create<string, string>(productId.Name, productId.Version);
    }
}
