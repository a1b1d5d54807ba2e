/*
 * Holds two byte arrays and two events whose handler lists live in edy and edz, with add and
 * remove done as lock-free compare-and-swap updates so that concurrent subscribers do not undo
 * each other's changes.
 */
using System;
using System.Threading;

public sealed class ey2072_fensadex
{
    public byte[] edw;
    public byte[] edx;
    public EventHandler<EventArgs> edy;
    public EventHandler<EventArgs> edz;
    public event EventHandler<EventArgs> kdz
    {
        add { Exchange(ref edy, h => (EventHandler<EventArgs>)Delegate.Combine(h, value)); }
        remove { Exchange(ref edy, h => (EventHandler<EventArgs>)Delegate.Remove(h, value)); }
    }
    public event EventHandler<EventArgs> kea
    {
        add { Exchange(ref edz, h => (EventHandler<EventArgs>)Delegate.Combine(h, value)); }
        remove { Exchange(ref edz, h => (EventHandler<EventArgs>)Delegate.Remove(h, value)); }
    }
    /// <summary>
    /// Retries until CompareExchange finds the field unchanged since it was read; if another thread
    /// stored a new list in the meantime, change is applied again to that newer list. Example: two
    /// threads add A and B at once; one swap fails and retries on the list that already holds the
    /// other's handler, so both handlers remain.
    /// </summary>
    private static void Exchange(ref EventHandler<EventArgs> field, Func<EventHandler<EventArgs>, EventHandler<EventArgs>> change)
    {
        EventHandler<EventArgs> current = field;
        EventHandler<EventArgs> seen;
        do
        {
            seen = current;
            current = Interlocked.CompareExchange(ref field, change(seen), seen);
        } while (current != seen);
    }
} // ey2072_fensadex
