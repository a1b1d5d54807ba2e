/*
 * Extension method that copies a product identity's vendor, product and version, in that order,
 * into a three-string tuple.
 */
using System;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.Security.Principal;
using Jalvavel.Agent.Storage.Internal;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	public static class Lg2072_fensadex
	{
		public static Tuple<string, string, string> rsp(this I2072_fensadex nidentity)
		{
			// Item1 is the vendor, Item2 the product and Item3 the version. A null identity throws
			// NullReferenceException when Vendor is read.
			return new Tuple<string, string, string>(nidentity.Vendor, nidentity.Product, nidentity.Version);
		}
	}
}
