/*
 * Carries an object imported under the contract name "nu" and keeps it in a private readonly
 * field.
 */
using System.Composition;

namespace Jalvavel.Agent.Distributor
{
    [Export]
    internal sealed class ProductInformation
    {
        private readonly object information;

        [ImportingConstructor]
        public ProductInformation([Import("nu")] object information)
        {
            this.information = information;
        }
    }
}
