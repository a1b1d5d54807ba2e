/*
 * Registered as a System.Composition export. Its importing constructor accepts an optional import
 * under contract name "dc" and stores it, receiving null when no matching export exists.
 */
using System.Composition;
using System.Composition.Hosting.Core;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal.NotToBeObfuscated;
using Jalvavel.Agent.Storage.Internal;
using SpApp = Sp.Application;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	[Export]
	internal class _CheckoutStorageAccessException_CheckoutStorageExportProvider_
	{
		private readonly object _target;

		[ImportingConstructor]
		public _CheckoutStorageAccessException_CheckoutStorageExportProvider_([Import("dc", AllowDefault = true)] object target)
		{
			_target = target;
		}
	}
}
