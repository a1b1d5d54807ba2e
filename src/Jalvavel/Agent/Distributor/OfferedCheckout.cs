/*
 * Presents a checkout on offer as an IAvailableCheckout whose id and expiry are fixed when it is
 * constructed. Acquire hands the stored id and the caller's requested end time to the supplied
 * callback, so that callback alone decides what acquiring does.
 */
using System;
using System.Security;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class OfferedCheckout : IAvailableCheckout, IHideObjectMembers
	{
		private readonly string _id;
		private readonly DateTime _availableUntil;
		private readonly Action<string, DateTime> _acquire;

		public OfferedCheckout(string id, DateTime availableUntil, Action<string, DateTime> acquire)
		{
			_acquire = acquire;
			_id = id;
			_availableUntil = availableUntil;
		}
		/// <summary>
		/// Nothing here compares until with AvailableUntil before the callback runs.
		/// </summary>
		void IAvailableCheckout.Acquire(DateTime until)
		{
			_acquire(_id, until);
		}
		DateTime IAvailableCheckout.AvailableUntil
		{
			get
			{
				return _availableUntil;
			}
		}
		string IAvailableCheckout.Id
		{
			get
			{
				return _id;
			}
		}

		Type IHideObjectMembers.GetType()
		{
			return base.GetType();
		}
	}
}
