/*
 * Passes its three constructor arguments unchanged to the base class and adds dws, which wraps
 * what ifl returns for a given service type.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Jalvavel.Agent.Distributor
{
	internal class Ht2080_fensadex 
		: HN2080_fensadex
	{
		
		/// <summary>
		/// Constructor
		/// </summary>
		
		public Ht2080_fensadex(
			Hi2080_fensadex first, 
			HA2080_fensadex second, 
			HZ2080_fensadex third)
			
			: base(first, second, third)
		{
		}

		public HI2080_fensadex<TService> dws<TService>()
			where TService : class
		{
			// Each call builds a new wrapper rather than reusing an earlier one.
			return new HI2080_fensadex<TService>(this.ifl<TService>());
		}
	}
}
