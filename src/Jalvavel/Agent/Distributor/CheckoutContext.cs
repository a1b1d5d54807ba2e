using System;
using System.Runtime.CompilerServices;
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
    /// Providers are called per use, so each request can get a fresh client rather than sharing one
    /// channel.
    /// </summary>
    private Func<BatchCheckout> _batchCheckoutProvider;
    private Func<HttpClient> _httpClientProvider;
    private object _sync;
    private object _current;
    private Mm2072_fensadex _checkoutStorageFactory;
    private object _context;

    private CheckoutContext()
    {
    }

    /// <summary>
    /// Returns the checkouts the distributor offers right now; each entry acquires itself through
    /// this context when asked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    IAvailableCheckout[] ICheckoutContext.AvailableNow()
    {
      var args = new object[] { };
      return (IAvailableCheckout[])PermutedExecutionServices.ExecuteMethod(this, "a36c351eae8146009e8660c659f36a00", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    /// <summary>
    /// Adds y to x but stops at DateTime.MaxValue instead of throwing; for example x = MaxValue
    /// minus one day with y = two days yields MaxValue.
    /// </summary>
    private static DateTime Minimum(DateTime x, TimeSpan y)
    {
      var remaining = DateTime.MaxValue - x;
      var adjusted = y > remaining ? remaining : y;
      return x + adjusted;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private PoolAvailability[] EnumerateCheckouts(BatchCheckout batchCheckout)
    {
      var args = new object[] { batchCheckout };
      return (PoolAvailability[])PermutedExecutionServices.ExecuteMethod(this, "9a80671a63024449bd2a7415c92bb761", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    /// <summary>
    /// True only when a current checkout exists; checkout is null otherwise.
    /// </summary>
    bool ICheckoutContext.TryGetCurrent(out ICheckout checkout)
    {
      checkout = FetchCurrent();
      return checkout != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ICheckout FetchCurrent()
    {
      var args = new object[] { };
      return (ICheckout)PermutedExecutionServices.ExecuteMethod(this, "6fe01859d0a9435a84d52cce8c86fac1", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Acquire(string id, DateTime until)
    {
      var args = new object[] { id, until };
      PermutedExecutionServices.ExecuteMethod(this, "34f835a0e65b44d6a6edde9d777cf6ae", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    /// <summary>
    /// Despite its name this throws DistributorIntegrityException, tagged with the distributor
    /// address.
    /// </summary>
    private static void ThrowInvalidOperationException(BatchCheckout x)
    {
      throw new DistributorIntegrityException(x.Address);
    }

    /// <summary>
    /// Adapts an action to the value-returning Wrapper; the returned 42 is discarded and only keeps
    /// the generic signature satisfied.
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
    /// Any failure of a batch call becomes a DistributorRequestException naming the address, so
    /// callers handle a single request error type.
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
    /// Same translation for HttpClient calls, reporting the client URI instead.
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
      PermutedExecutionServices.ExecuteMethod(this, "3003ae997ad54d2ca2977ca5962e2e94", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    Type IHideObjectMembers.GetType()
    {
      return base.GetType();
    }
  }
}
