/*
 * Builds the registry that maps a distributor key to its Checkouts. CreateBody starts with an
 * empty concurrent dictionary whose keys pair an Iq2072_fensadex with an object. It also builds a
 * factory that turns such a key and a configuration-store getter into Checkouts, and sets
 * _initialized in the same initializer. The factory does not open storage itself; it passes a
 * delegate that calls checkoutStorageFactory later. The licence context is rebuilt from the key's
 * parts and the distributor context each time its provider is called.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor.Internal
#pragma warning restore SA1649
{
  internal sealed class CheckoutStorageRegistry
  {
    internal ConcurrentDictionary<Tuple<Iq2072_fensadex, object>, Checkouts> _instances;
    /// <summary>
    /// The factory takes the same key type as _instances, so a key can both look up and build its
    /// Checkouts.
    /// </summary>
    internal Func<Tuple<Iq2072_fensadex, object>, Func<IInternalConfigurationStore>, Checkouts> _checkoutsFactory;
    internal bool _initialized;

    private CheckoutStorageRegistry()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CheckoutStorageRegistry Create(DistributorContext context, Func<HttpClient> distributorProvider, Func<Func<IInternalConfigurationStore>, CheckoutFiles> checkoutStorageFactory)
    {
      var args = new object[] { context, distributorProvider, checkoutStorageFactory };
      return (CheckoutStorageRegistry)PermutedExecutionServices.ExecuteMethod(null, "603bc19afcb044c5809b3a88932da001", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("603bc19afcb044c5809b3a88932da001")]
    private static CheckoutStorageRegistry CreateBody(DistributorContext context, Func<HttpClient> distributorProvider, Func<Func<IInternalConfigurationStore>, CheckoutFiles> checkoutStorageFactory)
    {
      // Each factory call captures distributorProvider, checkoutStorageFactory and context from
      // this Create call. The store getter is wrapped, so storage opens only when the returned
      // delegate runs.
      return new CheckoutStorageRegistry
      {
        _instances = new ConcurrentDictionary<Tuple<Iq2072_fensadex, object>, Checkouts>(),
        _checkoutsFactory = (distributorId, getConfigurationStore) => CreateCheckouts(distributorProvider, distributorId, () => checkoutStorageFactory(getConfigurationStore), context),
        _initialized = true,
      };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Checkouts CreateCheckouts(Func<HttpClient> distributorProvider, Tuple<Iq2072_fensadex, object> distributorId, Func<CheckoutFiles> checkoutStorageFactory, DistributorContext context)
    {
      var args = new object[] { distributorProvider, distributorId, checkoutStorageFactory, context };
      return (Checkouts)PermutedExecutionServices.ExecuteMethod(null, "77815cd67ba34567924e7086c91ec93b", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    /// <summary>
    /// The licence context of the holder names the product and the vendor name of its key.
    /// </summary>
    [PermutedMethod("77815cd67ba34567924e7086c91ec93b")]
    private static Checkouts CreateCheckoutsBody(Func<HttpClient> distributorProvider, Tuple<Iq2072_fensadex, object> distributorId, Func<CheckoutFiles> checkoutStorageFactory, DistributorContext context)
    {
      // LicenseContext.Create sits inside the lambda, so a new context is made per call. Item2 is
      // turned into text with the invariant culture, so a double 1.5 gives "1.5" on any machine
      // locale.
      return new Checkouts(distributorProvider, () => LicenseContext.Create(distributorId.Item1.ToTuple(), Convert.ToString(distributorId.Item2, System.Globalization.CultureInfo.InvariantCulture), context), checkoutStorageFactory);
    }
  }
}
