/*
 * Builds a ProductId from a _UserCode_'s IdentityAndPassword tuple, taking Name from the second
 * item and Version from the third. The first item is ignored.
 */
using Norrovo.Distributor.Contracts;
using Sp.Application;
using Jalvavel.Agent.Distributor;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal static class _ProductIdentity_CheckoutServiceFrom_
	{
		internal static ProductId AsProductId(this _UserCode_ _userCode_)
		{
			var identityAndPassword = _userCode_.IdentityAndPassword;
			return new ProductId()
			{
				Name = identityAndPassword.Item2,
				Version = identityAndPassword.Item3
			};
		}
	}
}
