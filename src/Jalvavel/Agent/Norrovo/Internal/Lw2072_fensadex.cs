/*
 * IDistributedContext implementation built from delegates. Checkout comes from a Lazy that is
 * evaluated on the first read. Features, Acquire and both FeaturesUpdated accessors dispatch
 * through PermutedExecutionServices.ExecuteMethod with this instance as target. The feature
 * getter, feature setter and quota object are kept in public readonly fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;
using Jalvavel.Agent.Norrovo.Internal.Core;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Norrovo.Internal
{
	public sealed class Lw2072_fensadex : IDistributedContext, IHideObjectMembers
	{
		private readonly Lazy<ICheckoutContext> vhr;
		public readonly Func<IEnumerable<string>> vhs;
		public readonly Action<Func<ISet<string>[], IEnumerable<string>>> vht;
		public readonly ev2072_fensadex vhu;
		
		/// <summary>
		/// The arguments are stored without null checks, so a null ncheckout makes the first read
		/// of Checkout throw NullReferenceException.
		/// </summary>
		public Lw2072_fensadex(Lazy<ICheckoutContext> ncheckout, Func<IEnumerable<string>> nfeatureGetter, Action<Func<ISet<string>[], IEnumerable<string>>> nfeatureSetter, ev2072_fensadex nquotaManager)
		{
			vhu = nquotaManager;
			vht = nfeatureSetter;
			vhs = nfeatureGetter;
			vhr = ncheckout;
		}
		
		ICheckoutContext IDistributedContext.Checkout
		{
			get
			{
				// Lazy.Value runs the factory once on the first read and returns the cached
				// checkout afterwards. Concurrent first reads follow the thread-safety mode of
				// whoever built the Lazy.
				return vhr.Value;
			}
		}
		
		ISet<string> IDistributedContext.Features
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Each read dispatches again and casts the result to ISet<string>.
				return (ISet<string>)PermutedExecutionServices.ExecuteMethod(this, "c921f2a497b243cb908fd43eb4c6f6c2", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void IDistributedContext.Acquire(Func<ISet<string>[], IEnumerable<string>> selector)
		{
			// The selector is forwarded untouched along with this instance.
			PermutedExecutionServices.ExecuteMethod(this, "2e550fd61d5a4dcebf67690d07735a10", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { selector },null,null);
		}
		
		event EventHandler<EventArgs> IDistributedContext.FeaturesUpdated
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add
			{
				PermutedExecutionServices.ExecuteMethod(this, "1f41c7695a4548d4ace7f168959dc490", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value },null,null);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove
			{
				PermutedExecutionServices.ExecuteMethod(this, "f51acfa0c680467ab57ad897457d5ce0", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { value },null,null);
			}
		}
		
		Type IHideObjectMembers.GetType()
		{
			return GetType();
		}
	}
}
