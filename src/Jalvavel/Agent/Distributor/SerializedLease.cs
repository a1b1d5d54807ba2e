/*
 * Holds lease state that can be turned into a byte array and read back from one. Validity,
 * TryDeserialize and Serialize each pack their arguments into an object array. They pass that
 * array, this instance and an identifying string to PermutedExecutionServices.ExecuteMethod and
 * cast the returned object to the declared type. The constructor is private, so only code inside
 * the class can call it directly.
 */
using System;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class SerializedLease
	{
		private object _serviceProvider_ServiceFactoryLock;
		private object _serviceProvider_ServiceFactory;
		private object _serviceProvider_ServiceFactoryCancellationTokenSource;

		private SerializedLease()
		{
		}

		public TimeSpan Validity
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A member with no parameters still passes an empty array rather than null.
				object[] args = new object[0];
				return (TimeSpan)PermutedExecutionServices.ExecuteMethod(this, "da69ac2bb3114feea1cc98fcecfcdf98", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
			}
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool TryDeserialize(byte[] content)
		{
			object[] args = new object[]
			{
				content
			};
			// Unboxing to bool means a null result throws NullReferenceException instead of
			// reading as false.
			return (bool)PermutedExecutionServices.ExecuteMethod(this, "a65aa66375d9420687b3cb30bc5b3f02", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public byte[] Serialize()
		{
			object[] args = new object[0];
			return (byte[])PermutedExecutionServices.ExecuteMethod(this, "76321ff6da7f4428aee2439abedc012a", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
	}
}
