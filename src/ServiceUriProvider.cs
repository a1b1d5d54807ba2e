/*
 * Subclasses supply the base location. GetServiceUri appends "Norrovo.Distributor.Services/" and
 * the part of the contract name after its last ".I", matched ignoring case; for example,
 * "Namespace.IVendorInformation" ends in "VendorInformation".
 */
using System;

internal abstract class ServiceUriProvider {
    public abstract System.Uri GetVendorLocation(string contract);
    
    protected ServiceUriProvider() {
    }
    
    public Uri GetServiceUri(string contract) {
        string name = contract.Substring((contract.LastIndexOf(".I", System.StringComparison.OrdinalIgnoreCase) + 1 + 1));
        return new Uri(GetVendorLocation(contract), ("Norrovo.Distributor.Services/" + name));
    }
}
