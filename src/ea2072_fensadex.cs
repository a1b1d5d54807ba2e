using System;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

internal sealed class ea2072_fensadex : IAvailableCheckout, IHideObjectMembers
{
    private readonly string lrn;
    private readonly DateTime lro;
    private readonly Action<string, DateTime> lrp;
    /// <summary>
    /// The acquire callback receives this checkout's id together with the requested end time.
    /// </summary>
    public ea2072_fensadex(string id, DateTime availableUntil, Action<string, DateTime> acquire)
    {
        lrp = acquire;
        lrn = id;
        lro = availableUntil;
    }
    void IAvailableCheckout.Acquire(DateTime until)
    {
        // The requested time is passed on as given; it is not compared with AvailableUntil here.
        lrp(lrn, until);
    }
    DateTime IAvailableCheckout.AvailableUntil
    {
        get { return lro; }
    }
    string IAvailableCheckout.Id
    {
        get { return lrn; }
    }
    System.Type IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
} // ea2072_fensadex
