/*
 * Supplies one fixed address: GetVendorLocation ignores the username and returns the Uri given to
 * the constructor, null included.
 */
using System;

namespace Jalvavel.Agent.Distributor.Core.ServiceResolution
{
    internal class UriStore : ServiceUriProvider
    {
        private readonly Uri uri;

        public UriStore(Uri uri)
        {
            this.uri = uri;
        }
        public override Uri GetVendorLocation(string username)
        {
            return uri;
        }
    }
}
