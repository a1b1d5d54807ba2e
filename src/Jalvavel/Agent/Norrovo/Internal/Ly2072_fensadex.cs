/*
 * MEF export that keeps whatever object the container supplies for the contract named "nu",
 * unchanged, in ffv.
 */
using System.ComponentModel.Composition;
namespace Jalvavel.Agent.Norrovo.Internal
{
	[System.ComponentModel.Composition.Export]
	public sealed class Ly2072_fensadex
	{
		public readonly object ffv;
		
		[System.ComponentModel.Composition.ImportingConstructor]
		public Ly2072_fensadex([System.ComponentModel.Composition.Import("nu")] object ninstance)
		{
			ffv = ninstance;
		}
	}
}
