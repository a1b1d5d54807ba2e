using System;

internal abstract class Hi2080_fensadex
{
    public Uri tum(string bd)
    {
        var endpointUriMapping =
            bd.Substring(bd.LastIndexOf(".I", StringComparison.OrdinalIgnoreCase) + 1 + 1);
        return new Uri(tun(bd), "Norrovo.Distributor.Services/" + endpointUriMapping);
    }

    public abstract Uri tun(string ob);
}
