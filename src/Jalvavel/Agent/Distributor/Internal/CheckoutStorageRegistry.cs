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
  /// Holds one jJ2072_fensadex instance per host and key pair; the dictionary allows concurrent lookups
  /// without an outer lock.
  /// </summary>
  internal sealed class CheckoutStorageRegistry
  {
    internal ConcurrentDictionary<Tuple<Iq2072_fensadex, object>, jJ2072_fensadex> _instances;
    internal Func<Tuple<Iq2072_fensadex, object>, Func<IInternalConfigurationStore>, jJ2072_fensadex> _checkoutsFactory;
    internal bool _initialized;

    private CheckoutStorageRegistry()
    {
    }

    /// <summary>
    /// Built only through this factory; the private constructor leaves every field unset until the
    /// executed body fills them in.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CheckoutStorageRegistry Create(Mr2072_fensadex context, Func<HttpClient> distributorProvider, Func<Func<IInternalConfigurationStore>, Mm2072_fensadex> checkoutStorageFactory)
    {
      var args = new object[] { context, distributorProvider, checkoutStorageFactory };
      return (CheckoutStorageRegistry)PermutedExecutionServices.ExecuteMethod(null, "603bc19afcb044c5809b3a88932da001", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    [PermutedMethod("603bc19afcb044c5809b3a88932da001")]
    private static CheckoutStorageRegistry CreateBody(Mr2072_fensadex context, Func<HttpClient> distributorProvider, Func<Func<IInternalConfigurationStore>, Mm2072_fensadex> checkoutStorageFactory)
    {
      return new CheckoutStorageRegistry
      {
        _instances = new ConcurrentDictionary<Tuple<Iq2072_fensadex, object>, jJ2072_fensadex>(),
        _checkoutsFactory = (distributorId, getConfigurationStore) => CreateCheckouts(distributorProvider, distributorId, () => checkoutStorageFactory(getConfigurationStore), context),
        _initialized = true,
      };
    }

    /// <summary>
    /// Builds the jJ2072_fensadex for one distributor identity, taking the storage factory lazily so no
    /// storage is opened before it is needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static jJ2072_fensadex CreateCheckouts(Func<HttpClient> distributorProvider, Tuple<Iq2072_fensadex, object> distributorId, Func<Mm2072_fensadex> checkoutStorageFactory, Mr2072_fensadex context)
    {
      var args = new object[] { distributorProvider, distributorId, checkoutStorageFactory, context };
      return (jJ2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "77815cd67ba34567924e7086c91ec93b", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    /// <summary>
    /// The licence context of the holder names the product and the vendor name of its key.
    /// </summary>
    [PermutedMethod("77815cd67ba34567924e7086c91ec93b")]
    private static jJ2072_fensadex CreateCheckoutsBody(Func<HttpClient> distributorProvider, Tuple<Iq2072_fensadex, object> distributorId, Func<Mm2072_fensadex> checkoutStorageFactory, Mr2072_fensadex context)
    {
      return new jJ2072_fensadex(distributorProvider, () => MR2072_fensadex.iif(distributorId.Item1.qky(), Convert.ToString(distributorId.Item2, System.Globalization.CultureInfo.InvariantCulture), context), checkoutStorageFactory);
    }
  }
}
