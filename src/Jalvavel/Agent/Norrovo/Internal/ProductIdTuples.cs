/*
 * Turns a ProductId into a tuple of its name and its version, in that order.
 */
using System;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;

namespace Jalvavel.Agent.Norrovo.Internal
{
	internal static class ProductIdTuples
	{
		public static Tuple<string, string> ToNameAndVersion(this ProductId productId)
		{
			return Tuple.Create(productId.Name, productId.Version);
		}
	}
}
