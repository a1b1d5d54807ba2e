using System;
using System.Collections.Generic;
using System.Composition;
using System.Composition.Hosting;
using System.Linq;

/// <summary>
/// Composes the plug-in as the agent host does and takes the exports of the main version.
/// </summary>
public sealed class Agent : IDisposable
{
  public const string Vendor = "Example Vendor";

  private readonly CompositionHost container;

  public Agent(Uri distributor)
  {
    container = new ContainerConfiguration()
      .WithAssembly(typeof(DistributorsContext).Assembly)
      .WithExport<object>(Vendor, "nu")
      .WithExport(distributor, "DistributorAddress")
      .CreateContainer();
  }

  public T Export<T>(string contractName)
  {
    return (T)container.GetExports<Lazy<object, IDictionary<string, object>>>(contractName)
      .Single(export => Equals(export.Metadata["PermutationId"], "fensadex-4.1.2072.29"))
      .Value;
  }

  public void Dispose()
  {
    container.Dispose();
  }
}
