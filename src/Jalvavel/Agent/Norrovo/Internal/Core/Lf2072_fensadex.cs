/*
 * Typed wrapper that forwards a result-returning function over T to the stored client's jbn and a
 * plain action over T to its jbm.
 */
using System;
using System.Runtime.Versioning;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Norrovo.Internal.Core
{
	public class Lf2072_fensadex <T> where T : class
	{
		private readonly xW2072_fensadex nml;
		
		public Lf2072_fensadex(xW2072_fensadex nbasicHttpClient)
		{
			nml = nbasicHttpClient;
		}
		
		public TResult crm<TResult>(Func<T, TResult> nadaptTo)
		{
			return nml.jbn(nadaptTo);
		}
		
		public void crn(Action<T> nthen)
		{
			nml.jbm(nthen);
		}
	}
}
