using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  /// <summary>
  /// Pairs the current checkout state with a provider for the session it belongs to.
  /// </summary>
  internal sealed class CheckoutStateHolder
  {
    private CheckoutState _state;
    private Func<CheckoutSession> _sessionProvider;

    private CheckoutStateHolder()
    {
    }
  }

  /// <summary>
  /// The session that a checkout state belongs to.
  /// </summary>
  internal sealed class CheckoutSession
  {
  }

  internal sealed class CheckoutLease
  {
    internal object _source;
    private object _signature;
    internal object _data;

    internal CheckoutLease()
    {
    }

    /// <summary>
    /// How long the lease stays valid.
    /// </summary>
    public TimeSpan Validity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        var args = new object[] { };
        return (TimeSpan)PermutedExecutionServices.ExecuteMethod(this, "8fd762e1db6f415e9906092756d99ed3", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
      }
    }

    /// <summary>
    /// Checks the given content against this lease and returns the result rather than throwing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Verify(byte[] content)
    {
      var args = new object[] { content };
      return (bool)PermutedExecutionServices.ExecuteMethod(this, "4959badee8834fc0b80ab9aedfcb4951", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] Serialize()
    {
      var args = new object[] { };
      return (byte[])PermutedExecutionServices.ExecuteMethod(this, "a5d1a2674a4a449fa7726f53492189c3", "5B59B2D078E9393913663909D4FC55A3", args, null, null);
    }
  }

  /// <summary>
  /// Keeps the checkout and configuration as raw bytes, with a separate change event for each.
  /// </summary>
  internal sealed class CheckoutState
  {
    private byte[] _checkout;
    private byte[] _configuration;

    private CheckoutState()
    {
    }

    public event EventHandler<EventArgs> CheckoutChanged;

    public event EventHandler<EventArgs> ConfigurationChanged;
  }
}
