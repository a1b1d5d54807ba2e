/*
 * Presents a checkout through three delegates supplied by its creator. Features and ValidUntil
 * call their delegates on every read, so each read gives current values, and Relinquish runs the
 * release action it was handed.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Agent.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal sealed class ConnectedCheckout : ICheckout, IHideObjectMembers
  {
    private readonly Func<ISet<string>> _features;
    private readonly Func<DateTime> _validUntil;
    private readonly Action _relinquish;

    public ConnectedCheckout(Func<ISet<string>> features, Func<DateTime> validUntil, Action relinquish)
    {
      _features = features;
      _validUntil = validUntil;
      _relinquish = relinquish;
    }

    ISet<string> ICheckout.Features => _features();

    DateTime ICheckout.ValidUntil => _validUntil();

    void ICheckout.Relinquish() => _relinquish();

    Type IHideObjectMembers.GetType()
    {
      return base.GetType();
    }
  }
}
