/*
 * Provides service factories keyed by a pair of product identity and a second object. The
 * factories are kept in a ConcurrentDictionary, which allows concurrent reads and writes without
 * outside locking. Both static methods forward their arguments to
 * PermutedExecutionServices.ExecuteMethod with a null instance. CreateServiceProvider takes the
 * cache marker, the allocation service factory and a distributor-address factory.
 */
using System;
using System.Collections.Concurrent;
using System.Security;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal.NotToBeObfuscated;
using Jalvavel.Agent.Storage;
using Jalvavel.Agent.Storage.Internal;
using SpApp = Sp.Application;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _Service__Service_ServiceProvider_
	{
		/// <summary>
		/// Tuple keys compare their items with Equals. Two keys holding equal identities and equal
		/// second objects therefore find the same factory.
		/// </summary>
		private ConcurrentDictionary<Tuple<_ProductIdentity_, object>, _IServiceProvider_ServiceFactory_> _serviceFactories;
		private Func<Tuple<_ProductIdentity_, object>, Func<IInternalConfigurationStore>, _IServiceProvider_ServiceFactory_> _createServiceFactory;
		private bool _disposed;

		private _Service__Service_ServiceProvider_()
		{
		}

		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static _Service__Service_ServiceProvider_ CreateServiceProvider(_MemoryCacheMarker_ memoryCacheMarker, Func<_AllocationService_> allocationService, Func<Func<IInternalConfigurationStore>, _DistributorAddress_> distributorAddress)
		{
			object[] args = new object[]
			{
				memoryCacheMarker,
				allocationService,
				distributorAddress
			};
			return (_Service__Service_ServiceProvider_)PermutedExecutionServices.ExecuteMethod(null, "575b3f4a0f024e3c91c8d7cd15ebad3d", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
		/// <summary>
		/// The argument order differs from CreateServiceProvider, since the cache marker comes last
		/// here. The boxed array follows this method's own order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static _IServiceProvider_ServiceFactory_ CreateServiceFactory(Func<_AllocationService_> allocationService, Tuple<_ProductIdentity_, object> productIdentity, Func<_DistributorAddress_> distributorAddress, _MemoryCacheMarker_ memoryCacheMarker)
		{
			object[] args = new object[]
			{
				allocationService,
				productIdentity,
				distributorAddress,
				memoryCacheMarker
			};
			return (_IServiceProvider_ServiceFactory_)PermutedExecutionServices.ExecuteMethod(null, "c4cd76f7788b429fa22db43e7017131d", "DF74C3BB65D317F7F71322D1D05217D7", args, null, null);
		}
	}
}
