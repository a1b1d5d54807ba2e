/*
 * Implements ICheckoutContext on top of a _Service_ and an _AllocationService_, each obtained
 * through a factory delegate. TryGetCurrent reduces to BindCheckout and reports success exactly
 * when that call returns non-null. Most other members forward to
 * PermutedExecutionServices.ExecuteMethod. The RecoverableCall overloads turn any exception from a
 * service call into a DistributorRequestException that carries the service's address. AddCapped
 * keeps date arithmetic from running past DateTime.MaxValue.
 */
using System;
using System.Security;
using Norrovo.Distributor.Contracts.Client.Allocation.Checkout;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;
using Jalvavel.Agent.Internal.NotToBeObfuscated;
using Jalvavel.Agent.Storage;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _CheckoutContext_ : ICheckoutContext, IHideObjectMembers
	{
		private Func<_Service_> _service;
		private Func<_AllocationService_> _allocationService;
		private object _currentCheckout;
		private object _syncRoot;
		private _DistributorAddress_ _distributorAddress;
		private object _product;

		private _CheckoutContext_()
		{
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IAvailableCheckout[] ICheckoutContext.AvailableNow()
		{
			object[] args = new object[0];
			return (IAvailableCheckout[])PermutedExecutionServices.ExecuteMethod(this, "d1c48ced3b5748a199d419f23d2c4776", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		/// <summary>
		/// Clamps the span to the room left before DateTime.MaxValue, so start + span cannot throw
		/// ArgumentOutOfRangeException. For example, with start one day before MaxValue and a span
		/// of seven days, remaining is one day and the result is exactly MaxValue. A negative span
		/// is always smaller than remaining, so it passes through unchanged.
		/// </summary>
		private static DateTime AddCapped(DateTime start, TimeSpan timeSpan)
		{
			TimeSpan remaining = DateTime.MaxValue - start;
			TimeSpan span = timeSpan > remaining ? remaining : timeSpan;
			return start + span;
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private PoolAvailability[] GetAvailableCheckouts(_Service_ service)
		{
			object[] args = new object[]
			{
				service
			};
			return (PoolAvailability[])PermutedExecutionServices.ExecuteMethod(this, "ad4ee9218bf948d297cec38ecd7d1816", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		bool ICheckoutContext.TryGetCurrent(out ICheckout checkout)
		{
			// The out parameter is assigned even on failure, where it is null.
			checkout = BindCheckout();
			return checkout != null;
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ICheckout BindCheckout()
		{
			object[] args = new object[0];
			return (ICheckout)PermutedExecutionServices.ExecuteMethod(this, "4344f87cb58a45308b44da87887e1192", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Acquire(string id, DateTime until)
		{
			object[] args = new object[]
			{
				id,
				until
			};
			PermutedExecutionServices.ExecuteMethod(this, "cd58d1a5c745433b84c04ebe8d55e79f", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		/// <summary>
		/// Always throws, and it takes the service only to report that service's address.
		/// </summary>
		private static void ThrowIntegrityException(_Service_ service)
		{
			throw new DistributorIntegrityException(service.ServicesAddress);
		}

		private static void RecoverableCall(_Service_ service, Action<_Service_> action)
		{
			// Adapts the void action to the generic overload, and the returned 42 is discarded.
			RecoverableCall<int>(service, _ =>
			{
				action(_);
				return 42;
			});
		}

		/// <summary>
		/// Every exception thrown by function is rethrown as DistributorRequestException with the
		/// original passed in. Reading ServicesAddress inside the catch itself goes through
		/// ExecuteMethod, so if that read throws, its exception escapes instead.
		/// </summary>
		private static A RecoverableCall<A>(_Service_ service, Func<_Service_, A> function)
		{
			try
			{
				return function(service);
			}
			catch (Exception ex)
			{
				throw new DistributorRequestException(ex, service.ServicesAddress);
			}
		}

		/// <summary>
		/// Applies the same wrapping to calls on the allocation service, keyed to that service's
		/// own address.
		/// </summary>
		private static A RecoverableCall<A>(_AllocationService_ service, Func<_AllocationService_, A> function)
		{
			try
			{
				return function(service);
			}
			catch (Exception ex)
			{
				throw new DistributorRequestException(ex, service.ServicesAddress);
			}
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Relinquish()
		{
			object[] args = new object[0];
			PermutedExecutionServices.ExecuteMethod(this, "553d786a0df040cc891b56ebce346662", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}

		Type IHideObjectMembers.GetType()
		{
			return base.GetType();
		}
	}
}
