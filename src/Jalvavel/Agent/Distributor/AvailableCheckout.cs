/*
 * Wraps one pool that can be checked out. It holds the pool id and the time the pool stays
 * available, and it leaves acquiring to a delegate that its creator supplies.
 */
using System;
using Jalvavel.Agent.Internal;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal sealed class AvailableCheckout : IAvailableCheckout, IHideObjectMembers
  {
    private readonly string _id;
    private readonly DateTime _until;
    private readonly Action<string, DateTime> _acquire;

    public AvailableCheckout(string id, DateTime until, Action<string, DateTime> acquire)
    {
      _acquire = acquire;
      _id = id;
      _until = until;
    }

    void IAvailableCheckout.Acquire(DateTime until)
    {
      // The until argument reaches the delegate, not the stored _until, and nothing here compares
      // it with AvailableUntil.
      _acquire(_id, until);
    }

    DateTime IAvailableCheckout.AvailableUntil => _until;

    string IAvailableCheckout.Id => _id;

    Type IHideObjectMembers.GetType()
    {
      return base.GetType();
    }
  }
}
