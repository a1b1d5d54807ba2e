/*
 * Runs the stored action on every Dispose call; Dispose is implemented explicitly, so it is
 * reachable only through an IDisposable reference or a using block.
 */
using System;

namespace Norrovo.Distributor
{
    /// <summary>
    /// Runs an action when disposed.
    /// </summary>
    public class DelegateDisposable : IDisposable
    {
        private readonly Action dispose;

        public DelegateDisposable(Action dispose)
        {
            this.dispose = dispose;
        }

        void IDisposable.Dispose()
        {
            dispose();
        }
    }
}
