/*
 * Client settings with a plain Identity field and a CurrentIdentity property. Both accessors of
 * that property forward to PermutedExecutionServices.ExecuteMethod with this, a separate
 * identifier string for each accessor, and an argument array.
 */
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor.Contracts.Client
{
    public class ClientSettings
    {
        public ClientIdentity Identity;

        public ClientIdentity CurrentIdentity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The getter passes an empty array and casts the result to ClientIdentity, while
                // the setter passes value as the only element.
                object[] args = {
                };

                return (ClientIdentity)PermutedExecutionServices.ExecuteMethod(this, "0b031ad5df25462faec26baf5174b453", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                object[] args = {
                    value
                };

                PermutedExecutionServices.ExecuteMethod(this, "af0d75bddba7421d9e883967e45a06b4", "6B1861B7808D1EFF07BC7F4159BDBE08", args, null, null);
            }
        }
    }
}
