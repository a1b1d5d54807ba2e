using System;
using System.Composition;

namespace Jalvavel.Agent.Distributor.Core.ServiceResolution
{
  /// <summary>
  /// Builds the clients of the distributor whose address the host hands in as "DistributorAddress".
  /// </summary>
  [Export]
  [Shared]
  internal sealed class ServiceClientResolver
  {
    private readonly Uri _address;

    [ImportingConstructor]
    public ServiceClientResolver([Import("DistributorAddress")] Uri address)
    {
      _address = address;
    }

    /// <summary>
    /// Each call opens a new endpoint of the distributor and hands it to create.
    /// </summary>
    internal object Resolve(Func<DistributorEndpoint, object> create)
    {
      return create(DistributorEndpoint.Open(_address));
    }
  }
}
