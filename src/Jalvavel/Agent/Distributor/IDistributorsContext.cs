using System;
using System.Collections.Generic;

namespace Jalvavel.Agent.Distributor
{
  /// <summary>
  /// What the agent asks of a distributor at an address, without a product.
  /// </summary>
  public interface IDistributorsContext
  {
    bool CanConnect(Uri baseUri);

    string VendorName(Uri baseUri);

    string ServiceVersion(Uri baseUri);

    bool IsServiceHealthy(Uri baseUri);

    IDictionary<Tuple<string, string>, string[][]> PoolFeatures(Uri baseUri);
  }
}
