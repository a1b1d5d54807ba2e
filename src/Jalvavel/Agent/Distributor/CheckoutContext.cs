/*
 * Manages the product's distributor checkout: it lists the pools on offer, acquires one into the
 * checkout files, and returns or releases the checkout held there. AvailableNow wraps each pool as
 * an AvailableCheckout whose Acquire calls back into this context. AcquireBody checks out the
 * pool, fetches the product configuration, verifies the lease against it and saves both under
 * _sync. FetchCurrent reloads the pair, verifies it again and returns a ConnectedCheckout whose
 * Relinquish checks in and deletes both entries. The creator sets the fields, not the empty
 * constructor, and each acquire or relinquish ends with the _current callback.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  /// <summary>
  /// The context object responsible for maintaining checkout objects.
  /// </summary>
  internal sealed class CheckoutContext : ICheckoutContext, IHideObjectMembers
  {
    /// <summary>
    /// The provider is called again at each use, so each request goes to whatever BatchCheckout it
    /// gives at that moment.
    /// </summary>
    internal Func<BatchCheckout> _batchCheckoutProvider;
    internal Func<HttpClient> _httpClientProvider;
    /// <summary>
    /// Stored verification, the paired saves and the paired deletes all run under this lock, so a
    /// check cannot interleave with writing or removing the two entries.
    /// </summary>
    internal object _sync;

    /// <summary>
    /// Told, with the licence's vendor name, when the current checkout changes.
    /// </summary>
    internal object _current;
    /// <summary>
    /// Entry "1" holds the serialized lease and entry "2" the product configuration, as AcquireBody
    /// writes them.
    /// </summary>
    internal CheckoutFiles _checkoutFiles;

    /// <summary>
    /// Gives the licence context that each request carries.
    /// </summary>
    internal object _context;

    internal CheckoutContext()
    {
    }

    /// <summary>
    /// The delegate is invoked on each access, so the licence is read afresh for every request
    /// instead of being kept.
    /// </summary>
    private LicenseContext License => ((Func<LicenseContext>)_context)();

    private void CurrentChanged(LicenseContext license)
    {
      ((Action<object>)_current)(license.VendorName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IAvailableCheckout[] ICheckoutContext.AvailableNow()
    {
      var args = new object[] { };
      return (IAvailableCheckout[])PermutedExecutionServices.ExecuteMethod(this, "a36c351eae8146009e8660c659f36a00", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("a36c351eae8146009e8660c659f36a00")]
    private IAvailableCheckout[] AvailableNowBody()
    {
      var now = DateTime.UtcNow;
      // Each pool's acquire delegate is this context's Acquire, so acquiring through an
      // AvailableCheckout stores into these same files.
      return EnumerateCheckouts(_batchCheckoutProvider())
        .Select(pool => (IAvailableCheckout)new AvailableCheckout(pool.Id.Name, Minimum(now, pool.AvailableTimeSpan), Acquire))
        .ToArray();
    }

    /// <summary>
    /// Adds y to x but stops at DateTime.MaxValue. For example, a TimeSpan.MaxValue span gives
    /// DateTime.MaxValue, while a one-hour span gives now plus one hour.
    /// </summary>
    private static DateTime Minimum(DateTime x, TimeSpan y)
    {
      // The span is compared with the room left before adding, because DateTime addition past
      // MaxValue throws ArgumentOutOfRangeException.
      var remaining = DateTime.MaxValue - x;
      var adjusted = y > remaining ? remaining : y;
      return x + adjusted;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private PoolAvailability[] EnumerateCheckouts(BatchCheckout batchCheckout)
    {
      var args = new object[] { batchCheckout };
      return (PoolAvailability[])PermutedExecutionServices.ExecuteMethod(this, "9a80671a63024449bd2a7415c92bb761", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("9a80671a63024449bd2a7415c92bb761")]
    private PoolAvailability[] EnumerateCheckoutsBody(BatchCheckout batchCheckout)
    {
      // The reachability probe runs first, so an unreachable distributor reports a connection
      // error naming its address instead of whatever the service call would throw.
      if (!new ServiceAvailability(new FixedServiceUriProvider(batchCheckout.Address)).IsReachable())
      {
        // The body of ThrowConnectionException always throws, so the code below runs only for a
        // reachable distributor. The address it reports comes from a fresh provider call, not from
        // batchCheckout.
        ThrowConnectionException();
      }

      var license = License;
      // The call opens a new endpoint from batchCheckout's address instead of using
      // batchCheckout's own channel. Any failure inside becomes a DistributorRequestException with
      // that address.
      var pools = Wrapper(batchCheckout, x => DistributorEndpoint.Open(x.Address).Service<IBatchCheckout>().Call(service => service.AvailableCheckouts(license.ToRegistrationMessage())));
      // A null list, a null pool or a pool without an id counts as an integrity failure. An empty
      // list passes and yields no available checkouts.
      if (pools == null || pools.Any(pool => pool?.Id == null))
      {
        ThrowIntegrityException(batchCheckout);
      }

      return pools;
    }

    bool ICheckoutContext.TryGetCurrent(out ICheckout checkout)
    {
      // The result is true only when FetchCurrent found a verified checkout; otherwise checkout is
      // null.
      checkout = FetchCurrent();
      return checkout != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ICheckout FetchCurrent()
    {
      var args = new object[] { };
      return (ICheckout)PermutedExecutionServices.ExecuteMethod(this, "6fe01859d0a9435a84d52cce8c86fac1", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    /// <summary>
    /// The checkout held in the files, when its lease verifies against the stored content.
    /// </summary>
    [PermutedMethod("6fe01859d0a9435a84d52cce8c86fac1")]
    private ICheckout FetchCurrentBody()
    {
      var files = _checkoutFiles;
      lock (_sync)
      {
        // Each call builds a fresh CheckoutLease from entry "1" and verifies it against the stored
        // content. If either check fails, there is no current checkout.
        if (!files.HasCheckout() || !new CheckoutLease { _source = files.storage.Load("1") }.Verify(files.LoadContent()))
        {
          return null;
        }
      }

      // Features and end time are read from the files on every access, not captured now, so they
      // follow later changes to the stored checkout.
      return new ConnectedCheckout(files.GetFeatures, files.GetValidUntil, () =>
      {
        var license = License;
        lock (_sync)
        {
          // Check-in reaches the distributor before the local entries are deleted. If it throws,
          // the DistributorRequestException leaves both entries in place.
          ResolveWrapper(_batchCheckoutProvider(), x => x.Checkin(license));
          files.storage.Delete("1");
          files.storage.Delete("2");
        }

        // This runs after the lock is released, so the callback is not invoked while _sync is
        // held.
        CurrentChanged(license);
      });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Acquire(string id, DateTime until)
    {
      var args = new object[] { id, until };
      PermutedExecutionServices.ExecuteMethod(this, "34f835a0e65b44d6a6edde9d777cf6ae", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    /// <summary>
    /// Checks out the pool until the given time and keeps the lease and the product configuration
    /// in the files, once the lease verifies against the configuration.
    /// </summary>
    [PermutedMethod("34f835a0e65b44d6a6edde9d777cf6ae")]
    private void AcquireBody(string id, DateTime until)
    {
      var batchCheckout = _batchCheckoutProvider();
      var license = License;
      var now = DateTime.UtcNow;
      // The span requested is until minus now: an until two hours ahead asks for two hours
      // starting now, and an until already past gives a negative span, passed on unchanged.
      var checkout = Wrapper(batchCheckout, x => x.Checkout(license, new PoolId { Name = id }, now, until - now));
      // The configuration comes from the HTTP client's own endpoint, and its failures are tagged
      // with that client's Uri rather than the batch address.
      var configuration = Wrapper(_httpClientProvider(), x => x.FetchConfiguration(license));
      var lease = new CheckoutLease { _source = checkout };
      // Nothing is saved unless the checkout bytes verify as a signature over this configuration,
      // so a failed check leaves the files as they were.
      if (!lease.Verify(configuration))
      {
        ThrowIntegrityException(batchCheckout);
      }

      lock (_sync)
      {
        // The lease and configuration are written together under the lock, and FetchCurrentBody
        // later reads this pair back and verifies it again.
        _checkoutFiles.storage.Save("1", lease.Serialize());
        _checkoutFiles.storage.Save("2", configuration);
      }

      CurrentChanged(license);
    }

    /// <summary>
    /// Throws DistributorIntegrityException, tagged with the distributor address.
    /// </summary>
    private static void ThrowIntegrityException(BatchCheckout x)
    {
      throw new DistributorIntegrityException(x.Address);
    }

    /// <summary>
    /// Adapts an action to the function form that Wrapper takes. The returned 42 only fits Func and
    /// is discarded.
    /// </summary>
    private static void ResolveWrapper(BatchCheckout x, Action<BatchCheckout> y)
    {
      Wrapper(x, client =>
      {
        y(client);
        return 42;
      });
    }

    /// <summary>
    /// Every exception thrown by y is rethrown as a DistributorRequestException carrying the inner
    /// exception and the batch address. Exceptions thrown after y returns are not wrapped here.
    /// </summary>
    private static TResult Wrapper<TResult>(BatchCheckout x, Func<BatchCheckout, TResult> y)
    {
      try
      {
        return y(x);
      }
      catch (Exception ex)
      {
        throw new DistributorRequestException(ex, x.Address);
      }
    }

    /// <summary>
    /// Wraps HTTP client calls the same way, but tags failures with the client's Uri.
    /// </summary>
    private static TResult Wrapper<TResult>(HttpClient httpClient, Func<HttpClient, TResult> func)
    {
      try
      {
        return func(httpClient);
      }
      catch (Exception ex)
      {
        throw new DistributorRequestException(ex, httpClient.Uri);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ThrowConnectionException()
    {
      var args = new object[] { };
      PermutedExecutionServices.ExecuteMethod(this, "3003ae997ad54d2ca2977ca5962e2e94", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("3003ae997ad54d2ca2977ca5962e2e94")]
    private void ThrowConnectionExceptionBody()
    {
      var address = _batchCheckoutProvider().Address;
      // The EndpointNotFoundException only serves as the inner exception, so callers see a
      // DistributorRequestException like any other request failure.
      throw new DistributorRequestException(new System.ServiceModel.EndpointNotFoundException("No distributor is listening at " + address + "."), address);
    }

    Type IHideObjectMembers.GetType()
    {
      return base.GetType();
    }
  }
}
