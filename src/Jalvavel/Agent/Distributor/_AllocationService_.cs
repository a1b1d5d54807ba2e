/*
 * Client for an allocation endpoint, and every member, including the static factory, forwards to
 * PermutedExecutionServices.ExecuteMethod. Each member boxes its arguments into an object array in
 * declaration order. The factory passes null as the instance, while the others pass this. Use and
 * Acquire return raw byte arrays that callers must interpret themselves, and Relinquish returns
 * nothing. When a call made through _CheckoutContext_'s RecoverableCall fails, that class reads
 * ServicesAddress to build the DistributorRequestException it throws.
 */
using System;
using System.Security;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client.Allocation;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Sp.Application;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;
using Jalvavel.Agent.Internal.NotToBeObfuscated;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _AllocationService_
	{
		private object _endpoint;

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static _AllocationService_ CreateAllocationService(IInternalConfigurationCollection configuration)
		{
			object[] args = new object[]
			{
				configuration
			};
			// Being static, the factory has no instance, so null takes the place other members
			// fill with this.
			return (_AllocationService_)PermutedExecutionServices.ExecuteMethod(null, "e9152dad1a0f46fea8e3f40baa1f083a", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		public Uri ServicesAddress
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				object[] args = new object[0];
				return (Uri)PermutedExecutionServices.ExecuteMethod(this, "c68123de6ae749c38730734336225bab", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] Use(_UserCode_ userCode)
		{
			object[] args = new object[]
			{
				userCode
			};
			return (byte[])PermutedExecutionServices.ExecuteMethod(this, "d81341fe5bbd49c8bb93458aa49e8202", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Relinquish(_UserCode_ userCode)
		{
			object[] args = new object[]
			{
				userCode
			};
			PermutedExecutionServices.ExecuteMethod(this, "60d4622b58724d519b075f042d582b36", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] Acquire(_UserCode_ userCode, string[] pools)
		{
			// The callee receives only array positions, so userCode must stay first and pools
			// second.
			object[] args = new object[]
			{
				userCode,
				pools
			};
			return (byte[])PermutedExecutionServices.ExecuteMethod(this, "1039e69138f24df1b49dffae9af65662", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		public _AllocationService_()
		{
		}
	}
}
