using System;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;

namespace Jalvavel.Agent.Norrovo.Internal
{
	internal static class Lt2072_fensadex
	{
		public static Tuple<string, string> yck(this ProductId nproductType)
		{
			return Tuple.Create(nproductType.Name, nproductType.Version);
		}
	}
}
