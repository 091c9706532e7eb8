/*
 * A process-wide stack of event handlers, all of which run when the current AppDomain unloads or
 * the process exits. The static constructor builds the one instance, and that constructor hooks
 * its own Handler to both events. RegisterHandler pushes delegates under a shared static lock, and
 * Handler walks the stack under the same lock, so registration and invocation cannot overlap. A
 * Stack enumerates from the most recent push, so handlers run in reverse order of registration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Threading;

/// <summary>
/// A thread-safe singleton stack of handlers that are all invoked when the
/// AppDomain unloads or the process exits.
/// </summary>
internal class DomainShutdownStack : System.Collections.Stack
{
    /// <summary>
    /// The lock object.
    /// </summary>
    private static readonly object @lock = new object();

    /// <summary>
    /// The singleton instance of this type.
    /// </summary>
    internal static readonly DomainShutdownStack Instance;

    [SecuritySafeCritical]
    internal void RegisterHandler(System.EventHandler handler)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            // lockTaken becomes true only once the monitor is held, so the finally block never
            // releases a lock it did not acquire.
            Monitor.Enter(@lock, ref lockTaken);
            // Prepares the delegate's target in advance so that it can run inside the constrained
            // region at shutdown.
            RuntimeHelpers.PrepareDelegate(handler);
            base.Push(handler);
        }
        finally { if (lockTaken) Monitor.Exit(@lock); }
    }

    [SecurityCritical]
    static DomainShutdownStack()
    {
        Instance = new DomainShutdownStack();
    }

    [SecuritySafeCritical]
    private DomainShutdownStack()
    {
        System.EventHandler handler = new System.EventHandler(this.Handler);
        // The same delegate is subscribed to both events, so the registered handlers run once for
        // each of these events that is raised.
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    private void Handler(object sender, System.EventArgs e)
    {
        bool lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(@lock, ref lockTaken);
            System.Collections.IEnumerator enumerator = GetEnumerator();
            try
            {
                while (enumerator.MoveNext()) ((System.EventHandler)enumerator.Current)(sender, e);
            }
            finally
            {
                // Disposes the enumerator only if it implements IDisposable.
                IDisposable d = enumerator as IDisposable;
                if (d != null) d.Dispose();
            }
        }
        finally { if (lockTaken) Monitor.Exit(@lock); }
    }
}
