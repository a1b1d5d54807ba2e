/*
 * Keeps two actions and an Hw2080_fensadex from its constructor. xam passes the delegate v on to
 * xan and returns xan's result unchanged.
 */
using System;

internal partial class HQ2080_fensadex
{
    private readonly Action rnu;
    private readonly Action rnv;
    private readonly Hw2080_fensadex rnw;

    public HQ2080_fensadex(
        Action s,
        Action t,
        Hw2080_fensadex u)
    {
        this.rnu = s;
        this.rnv = t;
        this.rnw = u;
    }

    internal object xam(Hv2080_fensadex v)
    {
        return xan(v);
    }

    internal delegate object Hv2080_fensadex();
}
