/*
 * Exported to MEF as its own type and disposable. The private constructor hands the client to avs.
 * The feature-selection, instance-registration, disposal and event-handler members each dispatch
 * through PermutedExecutionServices.ExecuteMethod with this instance. A nested class holds a
 * ServiceClientResolver and an er2072_fensadex. It resolves a service client through the resolver
 * and builds an LS2072_fensadex from a configuration-store getter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.Linq.Expressions;
using Jalvavel.Agent.Core.Execution;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;
using Jalvavel.Agent.Norrovo.Client;
using Jalvavel.Agent.Storage.Internal;
using Jalvavel.Agent.Distributor.Core.ServiceResolution;
using Jalvavel.Agent.Norrovo.Internal.Core;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	/// <summary>
	/// An Export with no contract name uses the type itself as the contract, which matches the
	/// LW2072_fensadex parameter of Lj2072_fensadex's importing constructor.
	/// </summary>
	[System.ComponentModel.Composition.Export]
	public sealed class LW2072_fensadex : IDisposable
	{
		public object dxe;
		
		private LW2072_fensadex(eA2072_fensadex nclient)
		{
			// All setup is left to avs, so the fields hold whatever that call assigns.
			avs(nclient);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void avs(eA2072_fensadex nclient)
		{
			PermutedExecutionServices.ExecuteMethod(this, "9103aef1e65044a0aeaee74567453df3", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nclient },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void avw(I2072_fensadex productId, object instance, Func<IInternalConfigurationStore> getConfigurationStoreOrDefault, Func<ISet<string>[], IEnumerable<string>> selector)
		{
			PermutedExecutionServices.ExecuteMethod(this, "54e8cf4e7c584257959628c4920e0942", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { productId, instance, getConfigurationStoreOrDefault, selector },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void avx(I2072_fensadex productId, object instance, Func<IInternalConfigurationStore> getConfigurationStoreOrDefault)
		{
			PermutedExecutionServices.ExecuteMethod(this, "39541f29d2c84729a2783c8d87d7fe13", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { productId, instance, getConfigurationStoreOrDefault },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IDisposable.Dispose()
		{
			PermutedExecutionServices.ExecuteMethod(this, "7df6c68caec642ccbe714c8e336a34d7", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void avy(object sender, EventArgs e)
		{
			PermutedExecutionServices.ExecuteMethod(this, "46dcc0a0caba4f89980778147eeefe89", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { sender, e },null,null);
		}
		private sealed class LF2072_fensadex
		{
			public ServiceClientResolver ftz;
			public er2072_fensadex fua;
			
			public LF2072_fensadex()
			{
				
			}
			
			internal eQ2072_fensadex lst()
			{
				// Resolves an eQ2072_fensadex through ftz with eQ2072_fensadex.mou as the creation
				// callback, as LJ2072_fensadex.hvj does in the factory.
				return (eQ2072_fensadex)ftz.oma(new Func<LQ2072_fensadex, object>(eQ2072_fensadex.mou));
			}
			
			internal LS2072_fensadex lsu(Func<IInternalConfigurationStore> bh)
			{
				// Passes the store getter to fua.doc without invoking it and casts the result to
				// LS2072_fensadex, so a result of another type throws InvalidCastException.
				return (LS2072_fensadex)fua.doc(bh);
			}
		}
	}
}
