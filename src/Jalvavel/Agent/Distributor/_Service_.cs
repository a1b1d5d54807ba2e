/*
 * Client for the distributor's service endpoint. CreateService builds an instance from
 * configuration, and ServicesAddress reports its address. Checkout sends a _UserCode_, a pool id,
 * a start time and a duration and returns bytes, while Checkin sends a _UserCode_ and returns
 * nothing. Each member boxes its arguments into an object array in parameter order, forwards them
 * to PermutedExecutionServices.ExecuteMethod and casts the result.
 */
using System;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Norrovo.Distributor.Contracts.Client.LicenseEnumeration;
using Sp.Application;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;
using Jalvavel.Agent.Internal.NotToBeObfuscated;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _Service_
	{
		private object _endpoint;

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static _Service_ CreateService(IInternalConfigurationCollection configuration)
		{
			object[] args = new object[]
			{
				configuration
			};
			return (_Service_)PermutedExecutionServices.ExecuteMethod(null, "4ed98068115b488b9f2018fd42429ac2", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		public Uri ServicesAddress
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				object[] args = new object[0];
				return (Uri)PermutedExecutionServices.ExecuteMethod(this, "b51e9e189fc045dd925ff31904ce771d", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] Checkout(_UserCode_ identityAndPassword, PoolId id, DateTime validFrom, TimeSpan validFor)
		{
			// validFrom and validFor are boxed as DateTime and TimeSpan values, and nothing here
			// checks the window they describe.
			object[] args = new object[]
			{
				identityAndPassword,
				id,
				validFrom,
				validFor
			};
			return (byte[])PermutedExecutionServices.ExecuteMethod(this, "b5121073e0bb40f8824126f85a87d62d", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Checkin(_UserCode_ identityAndPassword)
		{
			object[] args = new object[]
			{
				identityAndPassword
			};
			PermutedExecutionServices.ExecuteMethod(this, "9453424a3c6d4e2f9bac0b7dc0fa5d8c", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		public _Service_()
		{
		}
	}
}
