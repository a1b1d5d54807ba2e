/*
 * Holds a client object and a Uri, and hands out typed wrappers over that client; the static
 * factory and the Uri property do their work through PermutedExecutionServices.ExecuteMethod,
 * which gets a method id, the target (null for the static factory) and the arguments packed in an
 * object array.
 */
using System;
using System.Runtime.Versioning;
using System.ServiceModel;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Norrovo.Internal.Core
{
	public class LQ2072_fensadex
	{
		public xW2072_fensadex atm;
		public Uri atn;
		
		public LQ2072_fensadex()
		{
			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static LQ2072_fensadex rju(Uri nthatUriCannotBeTheActiveDestination)
		{
			// The result is cast straight to LQ2072_fensadex, so a null result passes through as
			// null while an object of any other type throws InvalidCastException.
			return (LQ2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "3c97a7fae7f74716a8d96a7e57fbb049", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nthatUriCannotBeTheActiveDestination },null,null);
		}
		
		/// <summary>
		/// Each call builds a new wrapper over the current atm reference, so a wrapper made earlier
		/// keeps the old client if atm is later reassigned.
		/// </summary>
		public Lf2072_fensadex<T> rjv<T>() where T : class
		{
			return new Lf2072_fensadex<T>(atm);
		}
		
		public Uri oyu
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The getter dispatches with this instance as target on every read, so each read
				// makes a new call.
				return (Uri)PermutedExecutionServices.ExecuteMethod(this, "a32e7c41a8e547d8aaa371fdbdcf727f", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
			}
		}
	}
}
