using System.Timers;
using System.Web;
using static Jalvavel.Agent.CommonContainer;
namespace Jalvavel.Agent.Distributor.DistributionCenter
{
    class DistributionContainer : ChannelFactoryProvider
    {
        public DistributionContainer(ServiceUriProvider serviceUri, IChannelFactoryCreator factoryCreator, ContractNameResolver contractNames) : base(serviceUri, factoryCreator, contractNames) { }
        /// <summary>
        /// T must be a reference type; each call wraps CreateFactory&lt;T&gt;()'s result in a new holder.
        /// </summary>
        public ContractChannel<T> CreateHandle<T>() where T: class
        {
            return new ContractChannel<T>(this.CreateFactory<T>());
        }
    }
}
