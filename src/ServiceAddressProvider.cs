/*
 * Turns a contract name into a service URI: the text after its last ".I" is appended under
 * Norrovo.Distributor.Services/ to the vendor location that a subclass supplies.
 */
using System;

internal abstract class ServiceAddressProvider
{
    public Uri GetServiceUri(string contract)
    {
        // The match ignores case. For
        // "Norrovo.Distributor.Contracts.Client.Diagnostics.IServiceHealth" this gives
        // "ServiceHealth". With no ".I" at all, LastIndexOf gives -1, so only the first character
        // is dropped.
        var endpointUriMapping =
            contract.Substring(contract.LastIndexOf(".I", StringComparison.OrdinalIgnoreCase) + 1 + 1);
        return new Uri(GetVendorLocation(contract), "Norrovo.Distributor.Services/" + endpointUriMapping);
    }

    public abstract Uri GetVendorLocation(string contract);
}
