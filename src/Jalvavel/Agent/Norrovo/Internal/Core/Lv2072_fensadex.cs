/*
 * Shared factory, exported through MEF, that creates distributed contexts for a product and
 * vendor; Create and the helper methods dispatch through PermutedExecutionServices.ExecuteMethod.
 * Nested classes carry the state those calls need. One resolves service clients through a
 * ServiceClientResolver. One binds a product id and a configuration-store getter to checkout and
 * feature calls on mrc. One registers an instance and builds license information and a
 * folder-backed object. Feature calls get the instance string anew each time by casting mrb to
 * Func<string> and invoking it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Jalvavel.Agent.Storage.Internal;
using Jalvavel.Agent.Distributor.Core;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Distributor.Internal.Core;
using Jalvavel.Agent.Distributor.Core.ServiceResolution;
using ContractProductId		= Norrovo.Distributor.Contracts.ProductId;
using Norrovo.Distributor.Contracts;
using System.ComponentModel.Composition;
using static Jalvavel.Agent.Util.Predicates;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.Security.Principal;
using System.Security.Cryptography;
using System.IO;
using CompositeKey		= System.Tuple<System.IO.FileInfo, Jalvavel.Agent.Norrovo.Server.WinLicenseSignature>;
using Jalvavel.Agent.Norrovo.Tarsis;
using System.Xml.Serialization;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.VendorContext.Emdc;

namespace Jalvavel.Agent.Norrovo.Internal.Core
{
	/// <summary>
	/// CreationPolicy.Shared makes the MEF container give every importer of the IContextFactory
	/// contract the same instance.
	/// </summary>
	[System.ComponentModel.Composition.ExportMetadata("PermutationId", "fensadex-4.1.2072.29")]
	[System.ComponentModel.Composition.Export("IContextFactory", typeof(object))]
	[System.ComponentModel.Composition.PartCreationPolicy(CreationPolicy.Shared)]
	public sealed class Lv2072_fensadex : IContextFactory
	{
		public readonly Func<ez2072_fensadex> mqz;
		public readonly Func<eQ2072_fensadex> mra;
		/// <summary>
		/// Declared as object but cast to Func&lt;string&gt; and invoked by the nested classes, so
		/// any other value here makes those calls throw InvalidCastException.
		/// </summary>
		public readonly object mrb;
		public readonly LW2072_fensadex mrc;
		/// <summary>
		/// Passed by LN2072_fensadex.coy to Lu2072_fensadex.fqo as its import argument.
		/// </summary>
		private readonly Ly2072_fensadex mrd;
		
		/// <summary>
		/// The arguments are stored as given, with no null checks.
		/// </summary>
		private Lv2072_fensadex(Func<ez2072_fensadex> nemdc, Func<eQ2072_fensadex> nvendorServiceClient, object instance, LW2072_fensadex nentitlementManager)
		{
			mqz = nemdc;
			mra = nvendorServiceClient;
			mrb = instance;
			mrc = nentitlementManager;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IDistributedContext IContextFactory.Create(Jalvavel.Agent.IProductContext productContext, string vendorName)
		{
			return (IDistributedContext)PermutedExecutionServices.ExecuteMethod(this, "bb6aab44023443afb8221a3c6432c2a6", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { productContext, vendorName },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ICheckoutContext nse(I2072_fensadex nproductId, Func<IInternalConfigurationStore> ncachedConfigurationStore)
		{
			return (ICheckoutContext)PermutedExecutionServices.ExecuteMethod(this, "8aeee56e660f456384e18f164101aae6", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nproductId, ncachedConfigurationStore },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DateTime nsf()
		{
			return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "de79dcb512af496fa25ec32d4573fb2c", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
		}
		
		private sealed class LJ2072_fensadex
		{
			public ServiceClientResolver hvn;
			
			public LJ2072_fensadex()
			{
				
			}
			
			/// <summary>
			/// Wraps ez2072_fensadex.wlf as a Func&lt;LQ2072_fensadex, object&gt;, passes it to
			/// hvn.oma and casts the result back, so a result of another type throws
			/// InvalidCastException.
			/// </summary>
			internal ez2072_fensadex hvi()
			{
				return (ez2072_fensadex)hvn.oma(new Func<LQ2072_fensadex, object>(ez2072_fensadex.wlf));
			}
			
			internal eQ2072_fensadex hvj()
			{
				return (eQ2072_fensadex)hvn.oma(new Func<LQ2072_fensadex, object>(eQ2072_fensadex.mou));
			}
		}
		/// <summary>
		/// Per-product state that every method reads, so bko, bkp, bkq and bkr must all be assigned
		/// before any call.
		/// </summary>
		public sealed class Lk2072_fensadex
		{
			public IProductContext bko;
			public Lv2072_fensadex bkp;
			public I2072_fensadex bkq;
			public Func<IInternalConfigurationStore> bkr;
			
			public Lk2072_fensadex()
			{
				
			}
			
			public IInternalConfigurationStore ijl()
			{
				// SingleOrDefault returns null when there is no configuration store and throws
				// InvalidOperationException when there are two or more.
				return Enumerable.SingleOrDefault(bko.Stores.Configuration().All());
			}
			
			public ICheckoutContext ijm()
			{
				// Calls the owning factory's private nse, which a nested class is allowed to
				// reach.
				return bkp.nse(bkq, bkr);
			}
			
			public IEnumerable<string> ijn()
			{
				// The instance string is fetched anew on each call by invoking mrb, and the result
				// is cast to IEnumerable<string>.
				return (IEnumerable<string>)bkp.mrc.avt(bkq, ((Func<string>)bkp.mrb)(), bkr);
			}
			
			public void ijo(Func<ISet<string>[], IEnumerable<string>> nselector)
			{
				// Forwards the caller's selector unchanged, with the same product id, instance
				// string and store getter that ijn uses.
				bkp.mrc.avw(bkq, ((Func<string>)bkp.mrb)(), bkr, nselector);
			}
		}
		/// <summary>
		/// State for registering an instance and building license data. ymt must be set before any
		/// method is called, and ymx before coz.
		/// </summary>
		public sealed class LN2072_fensadex
		{
			public Lv2072_fensadex ymt;
			public I2072_fensadex ymu;
			public Func<IInternalConfigurationStore> ymv;
			public Tuple<string, string, string> ymw;
			public IInternalConfigurationStore ymx;
			
			public LN2072_fensadex()
			{
				
			}
			
			public void cox(object ninstance)
			{
				// Passes ninstance as the caller gives it, while the Lk2072_fensadex methods read
				// the instance from mrb.
				ymt.mrc.avx(ymu, ninstance, ymv);
			}
			
			public Lu2072_fensadex coy()
			{
				// Combines the stored product triple ymw, the instance string from mrb and the
				// factory's mrd.
				return Lu2072_fensadex.fqo(ymw, ((Func<string>)ymt.mrb)(), ymt.mrd);
			}
			
			public Lp2072_fensadex coz()
			{
				// Always uses the folder named "0" of ymx, so a null ymx throws
				// NullReferenceException here.
				return new Lb2072_fensadex(ymx.GetFolder("0"));
			}
		}
	}
}
