// Does the agent host's part, and no more: composes the plug-in, hands in the "nu" product
// information, the distributor's address and a folder as the product's configuration store, and
// calls each export whose PermutationId is fensadex-4.1.2072.29.
// Usage: dotnet run --project example -- http://127.0.0.1:8731/ [store-folder]
using System;
using System.Collections.Generic;
using System.Composition.Hosting;
using System.IO;
using System.Linq;
using Jalvavel.Agent;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Distributor.Internal.Core;
using Jalvavel.Agent.Storage.Internal;

/// <summary>
/// Runs four numbered checks against the plug-in in order: distributor status, acquiring features
/// for the product, listing and taking a checkout, and counting stored licences for "Basic". The
/// composition container lives for the whole of Main, and each export is fetched by contract name
/// and then narrowed to the one export carrying the wanted PermutationId. Calls placed inside Run
/// have a failed request, a failed verification or a WCF communication error printed, and the next
/// check still runs. Calls outside Run, such as CanConnect, Features, TryGetCurrent and
/// EnumerateLicenses, end the program if they throw.
/// </summary>
public static class Program
{
  private const string Vendor = "Example Vendor";

  public static int Main(string[] args)
  {
    // With no distributor address, the usage text goes to standard error and exit code 2 is
    // returned; the store folder argument is optional.
    if (args.Length < 1)
    {
      Console.Error.WriteLine("usage: Example <distributor-address> [store-folder]");
      return 2;
    }

    var address = new Uri(args[0]);
    // Without a second argument, the product's configuration store is a "distributor-example"
    // folder under the temp path.
    var product = new ExampleProduct(args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "distributor-example"));
    using (var container = new ContainerConfiguration()
      .WithAssembly(typeof(IDistributorsContext).Assembly)
      .WithExport<object>(Vendor, "nu")
      .WithExport(address, "DistributorAddress")
      .CreateContainer())
    {
      // Single throws when no export, or more than one export, under the contract name carries
      // this PermutationId, so a missing or duplicated part stops the run here; the cast then
      // throws if the value is not a T.
      T Export<T>(string contractName) => (T)container.GetExports<Lazy<object, IDictionary<string, object>>>(contractName)
        .Single(export => Equals(export.Metadata["PermutationId"], "fensadex-4.1.2072.29")).Value;

      var status = Export<IDistributorsContext>("IDistributorsContext");
      Console.WriteLine("1. can connect: " + status.CanConnect(address));
      Run(() => Console.WriteLine("   vendor: " + status.VendorName(address) + ", version: " + status.ServiceVersion(address) + ", healthy: " + status.IsServiceHealthy(address)));
      Run(() =>
      {
        foreach (var pool in status.PoolFeatures(address))
        {
          Console.WriteLine("   pools of " + pool.Key + ": " + string.Join(" ", pool.Value.Select(set => "[" + string.Join(", ", set) + "]")));
        }
      });

      // The vendor string passed here is the same one exported to the container as "nu".
      var context = Export<IContextFactory>("IContextFactory").Create(product, Vendor);
      Console.WriteLine("2. features held: [" + string.Join(", ", context.Features) + "]");
      Run(() => context.Acquire(sets =>
      {
        Console.WriteLine("   on offer: " + string.Join(" ", sets.Select(set => "[" + string.Join(", ", set) + "]")));
        // The selector takes the first offered set, or requests nothing when no set is on offer.
        return sets.FirstOrDefault() ?? Enumerable.Empty<string>();
      }));

      Console.WriteLine("3. checkouts on offer:");
      Run(() =>
      {
        var offers = context.Checkout.AvailableNow();
        foreach (var offer in offers)
        {
          Console.WriteLine("   " + offer.Id + " until " + offer.AvailableUntil.ToString("u"));
        }

        // Takes the first offer for one day from now; when no offer exists, nothing is acquired.
        offers.FirstOrDefault()?.Acquire(DateTime.UtcNow.AddDays(1));
      });
      Console.WriteLine("   checkout held: " + context.Checkout.TryGetCurrent(out ICheckout current));

      var store = Export<Ii2072_fensadex>("ICustomStore");
      Console.WriteLine("4. licences for Basic: " + store.EnumerateLicenses(product, () => product.Store, "Basic").Count());
    }

    return 0;
  }

  /// <summary>
  /// Only the three listed exception types are caught and printed; any other exception escapes and
  /// ends Main.
  /// </summary>
  private static void Run(Action job)
  {
    try
    {
      job();
    }
    catch (Exception e) when (e is DistributorRequestException || e is DistributorIntegrityException || e is System.ServiceModel.CommunicationException)
    {
      Console.WriteLine("   " + e.GetType().Name + ": " + e.Message);
    }
  }

  /// <summary>
  /// The product as the host knows it, with its configuration store in a folder.
  /// </summary>
  private sealed class ExampleProduct : IProductContext
  {
    public ExampleProduct(string folder)
    {
      Store = new FolderConfigurationStore(folder);
    }

    public FolderConfigurationStore Store { get; }

    public string Vendor => Program.Vendor;

    public string Product => "Example Product";

    public string Version => "1.0";

    /// <summary>
    /// A new array holding the one folder store is built on each read.
    /// </summary>
    public IEnumerable<object> Stores => new object[] { Store };
  }
}
