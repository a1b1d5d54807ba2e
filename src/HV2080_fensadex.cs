/*
 * Gives callers access to WCF services. ijt and iju each open a wrapped IVendorInformation or
 * IServiceVersion client through yha, make one call and dispose of the client. ijv and ijw run a
 * caller's delegate on a client from a lazily built Hk2080_fensadex, holding yhb so that only one
 * such call runs at a time. The message inspector made in ijz shares this instance's ygz and yha.
 */
using Norrovo.Distributor.Contracts.Client;
using Norrovo.Distributor.Contracts.Client.Allocation;
using Norrovo.Distributor.Contracts.Client.Diagnostics;
using Norrovo.Distributor.Contracts.Server;
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

internal class HV2080_fensadex
{
    private readonly Hi2080_fensadex ygy;

    private readonly Hw2080_fensadex ygz;
    private readonly Ht2080_fensadex yha;
    private readonly object yhb = new object();
    private Hk2080_fensadex yhc;

    public HV2080_fensadex(Hi2080_fensadex d)
    {
        this.ygy = d;
        this.ygz = new Hw2080_fensadex();
        this.yha = new Ht2080_fensadex(this.ygy, new Hp2080_fensadex(), new HM2080_fensadex());
    }

    public string ijt()
    {
        using (var wrappedService = yha.dws<IVendorInformation>())
        {
            return wrappedService.qvw(s => s.FormatVendorName());
        }
    }

    public string iju()
    {
        using (var wrappedService = yha.dws<IServiceVersion>())
        {
            return wrappedService.qvw(s => s.ServiceVersion());
        }
    }

    /// <summary>
    /// gol is read only from ijx, and ijx runs only inside the lock in ijw, so yhc is built once
    /// per instance.
    /// </summary>
    private Hk2080_fensadex gol => yhc ?? (yhc = new Hk2080_fensadex(ygy, new Hp2080_fensadex(), new HM2080_fensadex(), ygz, ijy));

    public void ijv<T>(Action<T> e)
        where T : class
    {
        // Because ijw is called with int as TResult, etu must yield a Func<T, int>, so a void call
        // gets the same locking and disposal as ijw.
        ijw<T, int>(e.etu());
    }

    public TResult ijw<T, TResult>(Func<T, TResult> f)
        where T : class
    {
        lock (yhb)
        {
            using (var serviceClient = ijx<T>())
            {
                return serviceClient.qvw(f);
            }
        }
    }

    private Hl2080_fensadex<T> ijx<T>() where T : class
    {
        return gol.qis<T>();
    }

    private Hn2080_fensadex ijy()
    {
        return new Hn2080_fensadex(ijz);
    }

    private IClientMessageInspector ijz()
    {
        return new HY2080_fensadex(ygz, yha);
    }

    private class Hp2080_fensadex : Hy2080_fensadex
    {
    }
}
