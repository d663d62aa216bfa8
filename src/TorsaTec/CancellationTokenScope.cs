/*
 * Keeps at most one live cancellation source. Begin atomically swaps in a new source and cancels
 * the one it replaces. Disposing a scope clears the current slot only when it still holds that
 * scope's source, so disposing an older scope never drops a newer one.
 */
using System;
using System.Threading;

namespace TorsaTec
{
    /// <summary>Hands out one cancellation scope at a time: beginning a new one cancels the one before.</summary>
    public sealed class CancellationTokenScope
    {
        CancellationTokenSource? _current;

        public CancellationScope Begin()
        {
            var source = new CancellationTokenSource();
            // On the first call there is no previous source, so there is nothing to cancel.
            Interlocked.Exchange(ref _current, source)?.Cancel();
            return new CancellationScope(this, source);
        }

        public sealed class CancellationScope : IDisposable
        {
            readonly CancellationTokenScope _owner;
            readonly CancellationTokenSource _source;

            internal CancellationScope(CancellationTokenScope owner, CancellationTokenSource source)
            {
                _owner = owner;
                _source = source;
            }

            public CancellationToken Token => _source.Token;

            public bool IsCancellationRequested => _source.IsCancellationRequested;

            /// <summary>
            /// Lets a scope be passed directly wherever a CancellationToken is expected.
            /// </summary>
            public static implicit operator CancellationToken(CancellationScope scope) => scope.Token;

            public void Dispose() => Interlocked.CompareExchange(ref _owner._current, null, _source);
        }
    }
}
