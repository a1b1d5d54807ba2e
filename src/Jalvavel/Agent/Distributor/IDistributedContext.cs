/*
 * Public contract for one product's distributed context: the features held, acquiring features
 * through a selector over offered sets, checkouts, and notice when the held features change.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Agent.Distributor
{
  /// <summary>
  /// The features and checkouts that a distributor serves for one product.
  /// </summary>
  public interface IDistributedContext
  {
    ICheckoutContext Checkout { get; }

    ISet<string> Features { get; }

    /// <summary>
    /// The selector receives the feature sets on offer and returns the feature names to request.
    /// </summary>
    void Acquire(Func<ISet<string>[], IEnumerable<string>> selector);

    event EventHandler<EventArgs> FeaturesUpdated;
  }

  public interface ICheckoutContext
  {
    IAvailableCheckout[] AvailableNow();

    bool TryGetCurrent(out ICheckout checkout);
  }

  public interface IAvailableCheckout
  {
    string Id { get; }

    DateTime AvailableUntil { get; }

    void Acquire(DateTime until);
  }

  public interface ICheckout
  {
    ISet<string> Features { get; }

    DateTime ValidUntil { get; }

    void Relinquish();
  }
}
