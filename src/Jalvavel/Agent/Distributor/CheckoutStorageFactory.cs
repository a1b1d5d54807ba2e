using System;
using System.Composition;
using Jalvavel.Agent.Storage.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  /// <summary>
  /// Exported for System.Composition; the "dc" import may be absent, so the dependency can be null.
  /// </summary>
  [Export]
  internal class CheckoutStorageFactory
  {
    private readonly object _dependencies;

    [ImportingConstructor]
    public CheckoutStorageFactory([Import("dc", AllowDefault = true)] object dependency)
    {
      _dependencies = dependency;
    }

    /// <summary>
    /// The checkout files of the product whose configuration store the delegate gives; any failure
    /// to open them reaches the caller as a CheckoutStorageAccessException.
    /// </summary>
    public CheckoutFiles Create(Func<IInternalConfigurationStore> getConfigurationStore)
    {
      var scope = new StoreScope { Store = getConfigurationStore() };
      return new CheckoutFiles(new Internal.CheckoutStorage(scope.Create));
    }

    private sealed class StoreScope
    {
      public IInternalConfigurationStore Store;

      internal ICheckoutStorage Create()
      {
        // All checkouts live in the folder named "0" of the configuration store.
        return new FolderCheckoutStorage(Store.GetFolder("0"));
      }
    }
  }
}
