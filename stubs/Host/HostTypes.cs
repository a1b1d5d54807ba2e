// Stand-in for the agent host's own types that the plug-in uses: only the members that the
// plug-in calls. The host itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The host's identity of a product.
/// </summary>
public interface Iq2072_fensadex
{
  string Vendor { get; }

  string Product { get; }

  string Version { get; }
}

/// <summary>
/// The host's contract for a custom licence store ("ICustomStore").
/// </summary>
public interface Ii2072_fensadex
{
  IEnumerable<Tuple<object, byte[]>> EnumerateLicenses(Iq2072_fensadex productId, Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStoreOrDefault, string feature);
}

namespace Jalvavel.Agent
{
  /// <summary>
  /// What the host knows of one product: its identity and its stores.
  /// </summary>
  public interface IProductContext : Iq2072_fensadex
  {
    IEnumerable<object> Stores { get; }
  }

  public static class CommonContainer
  {
  }
}

namespace Jalvavel.Agent.Internal
{
  public interface IHideObjectMembers
  {
    Type GetType();
  }
}

namespace Jalvavel.Agent.Storage.Internal
{
  public interface IInternalConfigurationStore
  {
    string GetFolder(string name);
  }

  /// <summary>
  /// A configuration store kept in a folder; each named folder of the store is a subfolder of it.
  /// </summary>
  public sealed class FolderConfigurationStore : IInternalConfigurationStore
  {
    private readonly string root;

    public FolderConfigurationStore(string root)
    {
      this.root = root;
    }

    public string GetFolder(string name)
    {
      return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
    }
  }

  public sealed class StoreSelection<TStore>
  {
    private readonly IEnumerable<object> stores;

    internal StoreSelection(IEnumerable<object> stores)
    {
      this.stores = stores;
    }

    public IEnumerable<TStore> All()
    {
      return stores.OfType<TStore>();
    }
  }

  public static class IStoreLicensesInitializationExtensions
  {
    public static StoreSelection<IInternalConfigurationStore> Configuration(this IEnumerable<object> stores)
    {
      return new StoreSelection<IInternalConfigurationStore>(stores);
    }
  }
}
