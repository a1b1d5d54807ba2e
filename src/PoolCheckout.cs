/*
 * Describes one available checkout by its id and the time it stays available until. Acquire does
 * no work itself: it calls the callback given at construction with the stored id and the requested
 * end time.
 */
using System;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

internal sealed class PoolCheckout : IAvailableCheckout, IHideObjectMembers
{
    private readonly string id;
    private readonly DateTime availableUntil;
    private readonly Action<string, DateTime> acquire;
    public PoolCheckout(string id, DateTime availableUntil, Action<string, DateTime> acquire)
    {
        this.acquire = acquire;
        this.id = id;
        this.availableUntil = availableUntil;
    }
    void IAvailableCheckout.Acquire(DateTime until)
    {
        acquire(id, until);
    }
    DateTime IAvailableCheckout.AvailableUntil
    {
        get { return availableUntil; }
    }
    string IAvailableCheckout.Id
    {
        get { return id; }
    }
    /// <summary>
    /// Explicit IHideObjectMembers member that returns the runtime type through object.GetType.
    /// </summary>
    System.Type IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
} // PoolCheckout
