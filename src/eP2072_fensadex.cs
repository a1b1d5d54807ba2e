/*
 * Wraps a second Lp2072_fensadex store, built by a factory in the constructor, so that any
 * exception from building it or from using it surfaces as CheckoutStorageAccessException. Reads
 * that return a value go through ilp, and writes and deletes go through ilq.
 */
using System;
using Jalvavel.Agent.Distributor;

public sealed class eP2072_fensadex : Lp2072_fensadex
{
    private Lp2072_fensadex ubg;
    public eP2072_fensadex(Func<Lp2072_fensadex> createInner)
    {
        // The lambda returns the result of the assignment so that ilp's generic form can wrap
        // construction; a failing factory therefore makes this constructor throw the wrapped
        // exception.
        ilp(() => ubg = createInner());
    }
    bool Lp2072_fensadex.vhr(string key)
    { // vhr
        return ilp(() => ubg.vhr(key));
    }
    byte[] Lp2072_fensadex.vhs(string key)
    {
        return ilp(() => ubg.vhs(key));
    }
    void Lp2072_fensadex.vht(string key, byte[] content)
    {
        ilq(() => ubg.vht(key, content));
    }
    void Lp2072_fensadex.vhu(string key)
    {
        ilq(() => ubg.vhu(key));
    } // vhu
    private static A ilp<A>(Func<A> read)
    {
        try { return read(); }
        catch (Exception e) { throw new CheckoutStorageAccessException(e); }
    } // ilp
    private static void ilq(Action write)
    {
        try { write(); }
        catch (Exception e) { throw new CheckoutStorageAccessException(e); }
    } // ilq
} // eP2072_fensadex
