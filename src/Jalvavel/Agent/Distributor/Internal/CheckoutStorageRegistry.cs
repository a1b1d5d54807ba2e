using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor.Internal
#pragma warning restore SA1649
{
  /// <summary>
  /// Holds one Checkouts instance per host and key pair; the dictionary allows concurrent lookups
  /// without an outer lock.
  /// </summary>
  internal sealed class CheckoutStorageRegistry
  {
    private ConcurrentDictionary<Tuple<IHost, object>, Checkouts> _instances;
    private Func<Tuple<IHost, object>, Func<IInternalConfigurationStore>, Checkouts> _checkoutsFactory;
    private bool _initialized;

    private CheckoutStorageRegistry()
    {
    }

    /// <summary>
    /// Built only through this factory; the private constructor leaves every field unset until the
    /// executed body fills them in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CheckoutStorageRegistry Create(DistributorContext context, Func<HttpClient> distributorProvider, Func<Func<IInternalConfigurationStore>, ICheckoutStorageFactory> checkoutStorageFactory)
    {
      var args = new object[] { context, distributorProvider, checkoutStorageFactory };
      return (CheckoutStorageRegistry)PermutedExecutionServices.ExecuteMethod(null, "603bc19afcb044c5809b3a88932da001", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    /// <summary>
    /// Builds the Checkouts for one distributor identity, taking the storage factory lazily so no
    /// storage is opened before it is needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Checkouts CreateCheckouts(Func<HttpClient> distributorProvider, Tuple<IHost, object> distributorId, Func<ICheckoutStorageFactory> checkoutStorageFactory, DistributorContext context)
    {
      var args = new object[] { distributorProvider, distributorId, checkoutStorageFactory, context };
      return (Checkouts)PermutedExecutionServices.ExecuteMethod(null, "77815cd67ba34567924e7086c91ec93b", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }
  }
}
