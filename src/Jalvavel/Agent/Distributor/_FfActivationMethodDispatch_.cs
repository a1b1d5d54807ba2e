/*
 * Holds a serializable product identity and a factory for an activation method; the constructor is
 * private and the class has no other members.
 */
using System;
using Sp.Application;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal.NotToBeObfuscated;
using SpApp = Sp.Application;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _FfActivationMethodDispatch_
	{
		private _SerializableProductIdentity_ _productIdentity;
		private Func<_ActivationMethod_> _activationMethod;

		private _FfActivationMethodDispatch_()
		{
		}
	}
}
