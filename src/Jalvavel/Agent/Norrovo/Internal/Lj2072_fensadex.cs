/*
 * MEF export of the ICustomStore contract, tagged with a type id, that lists licenses for a
 * product and feature. The importing constructor takes the object from Lw-named manager type
 * LW2072_fensadex and an Instancing service. It wraps Instancing.AmbientInstance as a getter and
 * chains to a private constructor that hands both to lht. lht and EnumerateLicenses both dispatch
 * through PermutedExecutionServices.ExecuteMethod.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using Jalvavel.Agent.Distributor;
using System.ComponentModel.Composition;
using Jalvavel.Agent.Distributor.Core;
using ContractProductId = Norrovo.Distributor.Contracts.ProductId;
using Jalvavel.Agent.Norrovo.Internal.Core;
using System.Security.Principal;
using Jalvavel.Agent.Norrovo.Client;
using System.Security.Cryptography;
using Norrovo.UnboundLicense.ThirdParty.Chaos;
using Jalvavel.Agent.Norrovo.Tarsis;
using Jalvavel.Agent.Core.Execution;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;

namespace Jalvavel.Agent.Norrovo.Internal
{
	[System.ComponentModel.Composition.ExportMetadata("TypeId", "2b5ad4a252b84cba9a06f1ffa3542c44")]
	[System.ComponentModel.Composition.Export("ICustomStore", typeof(object))]
	[System.ComponentModel.Composition.ExportMetadata("PermutationId", "fensadex-4.1.2072.29")]
	public sealed class Lj2072_fensadex : i2072_fensadex
	{
		public object hoe;
		public object hof;
		
		[System.ComponentModel.Composition.ImportingConstructor]
		public Lj2072_fensadex(LW2072_fensadex nentitlementManager, Instancing ninstancing) : this(nentitlementManager, new Func<object>(ninstancing.AmbientInstance))
		{
			
		}
		
		private Lj2072_fensadex(LW2072_fensadex nentitlementManager, Func<object> ninstanceGetter)
		{
			// All setup is left to lht, so the object's state is whatever that call establishes.
			lht(nentitlementManager, ninstanceGetter);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lht(LW2072_fensadex nentitlementManager, Func<object> ninstanceGetter)
		{
			PermutedExecutionServices.ExecuteMethod(this, "aa3c187af53c4f01be0c47a084699539", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nentitlementManager, ninstanceGetter },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IEnumerable<Tuple<object, byte[]>> i2072_fensadex.EnumerateLicenses(I2072_fensadex productId, Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStoreOrDefault, string feature)
		{
			// The store getter is passed as a delegate and not invoked here, so the configuration
			// store is looked up only if the dispatched code calls it. Each element of the result
			// pairs an object with a byte array.
			return (IEnumerable<Tuple<object, byte[]>>)PermutedExecutionServices.ExecuteMethod(this, "74d27ca80a2545388b95f4458d77fd6e", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { productId, getConfigurationStoreOrDefault, feature },null,null);
		}
	}
}
