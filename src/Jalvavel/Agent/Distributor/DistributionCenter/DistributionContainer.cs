using System.Timers;
using System.Web;
using static Jalvavel.Agent.CommonContainer;
namespace Jalvavel.Agent.Distributor.DistributionCenter
{
    class DistributionContainer : lx2072_fensadex
    {
        public DistributionContainer(lV2072_fensadex catalog, lQ2072_fensadex resolver, lK2072_fensadex scope) : base(catalog, resolver, scope) { }
        /// <summary>
        /// T must be a reference type; each call wraps cev&lt;T&gt;()'s result in a new holder.
        /// </summary>
        public lA2072_fensadex<T> CreateHandle<T>() where T: class
        {
            return new lA2072_fensadex<T>(this.cev<T>());
        }
    }
}
