/*
 * Maps a licence to the ProductId used by the distributor contracts, taking the name and version
 * from the second and third items of its Product tuple.
 */
using Norrovo.Distributor.Contracts;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal static class ProductIds
  {
    internal static ProductId ToProductId(this LicenseContext license)
    {
      var product = license.Product;
      return new ProductId { Name = product.Item2, Version = product.Item3 };
    }
  }
}
