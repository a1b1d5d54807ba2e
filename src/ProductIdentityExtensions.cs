/// <summary>
/// Turns a product identity into a (Vendor, Product, Version) tuple, in that order.
/// </summary>
internal static class ProductIdentityExtensions
{
    public static System.Tuple<string, string, string> ToTuple(this Iq2072_fensadex productId)
    {
        return new System.Tuple<string, string, string>(productId.Vendor, productId.Product, productId.Version);
    }
}
