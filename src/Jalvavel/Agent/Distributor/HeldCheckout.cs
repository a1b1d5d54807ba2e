/*
 * Adapts three delegates into an ICheckout, and the object holds no state beyond those delegates.
 * Features and ValidUntil call their delegates on every read, so a later read can return a
 * different value. Relinquish simply invokes the supplied action.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class HeldCheckout : ICheckout, IHideObjectMembers
	{
		private readonly Func<ISet<string>> _features;
		private readonly Func<DateTime> _validUntil;
		private readonly Action _relinquish;

		public HeldCheckout(Func<ISet<string>> features, Func<DateTime> validUntil, Action relinquish)
		{
			_features = features;
			_validUntil = validUntil;
			_relinquish = relinquish;
		}
		ISet<string> ICheckout.Features
		{
			get
			{
				// The delegate runs on each read rather than once, so callers should not assume
				// repeated reads are identical.
				return _features();
			}
		}
		DateTime ICheckout.ValidUntil
		{
			get
			{
				return _validUntil();
			}
		}

		void ICheckout.Relinquish()
		{
			_relinquish();
		}

		Type IHideObjectMembers.GetType()
		{
			return base.GetType();
		}
	}
}
