/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the AppDomain unloads or
 * the process exits. The static constructor creates the single Instance, whose constructor
 * subscribes OnExit to both events. RegisterHandler pushes handlers, and OnExit enumerates and
 * invokes them. Both methods take the same syncRoot lock, so the two never overlap. Stack
 * enumeration starts at the top, so handlers run in reverse registration order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

internal class ProcessExitHandlers : Stack
{
    /// <summary>
    /// This lock is shared by RegisterHandler and OnExit. A Push during enumeration would otherwise
    /// make the Stack enumerator throw.
    /// </summary>
    private static object syncRoot;

    internal static ProcessExitHandlers Instance;

    [SecuritySafeCritical]
    internal void RegisterHandler(EventHandler handler)
    {
        bool lockTaken = false;
        // Monitor.Enter with ref lockTaken sets the flag only once the lock is held. The finally
        // block then releases only a lock that was actually taken.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(syncRoot, ref lockTaken);
            // Prepares the handler's code now, ahead of when OnExit runs it at exit.
            RuntimeHelpers.PrepareDelegate(handler);
            this.Push(handler);
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(syncRoot);
            }
        }
    }

    [SecurityCritical]
    static ProcessExitHandlers()
    {
        syncRoot = new object();
        ProcessExitHandlers.Instance = new ProcessExitHandlers();
    }

    [SecuritySafeCritical]
    private ProcessExitHandlers()
    {
        EventHandler handler = new EventHandler(this.OnExit);
        // The same delegate is attached to both events, so OnExit runs once for each event that
        // fires.
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    private void OnExit(object sender, EventArgs e)
    {
        IEnumerator enumerator;
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(syncRoot, ref lockTaken);
            enumerator = this.GetEnumerator();
            try
            {
                // If a handler throws, the remaining handlers are skipped, but both finally blocks
                // still dispose the enumerator and release the lock.
                while (enumerator.MoveNext())
                {
                    ((EventHandler)enumerator.Current)(sender, e);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        finally
        {
            if (lockTaken)
            {
                Monitor.Exit(syncRoot);
            }
        }
    }
}
