/*
 * Builds the distributed context for one product under a vendor name.
 */
namespace Jalvavel.Agent.Distributor.Internal.Core
{
  public interface IContextFactory
  {
    IDistributedContext Create(IProductContext productContext, string vendorName);
  }
}
