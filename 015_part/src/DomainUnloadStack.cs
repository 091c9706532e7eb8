/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. The static constructor creates the lock and the single Instance,
 * and the instance constructor subscribes OnShutdown to both events. Register pushes handlers
 * under the lock, and OnShutdown invokes them newest first while holding the same lock.
 * Constrained regions and PrepareDelegate prepare the code ahead of time so it can run during
 * shutdown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;

internal class DomainUnloadStack
  : Stack
{
    private static Object classLockObject;

    /// <summary>
    /// The constructor is private, so this static field holds the only instance.
    /// </summary>
    internal static DomainUnloadStack Instance;

    [SecuritySafeCritical]
    private DomainUnloadStack()
    {
        EventHandler handler;
        handler = new EventHandler(this.OnShutdown);
        AppDomain.CurrentDomain.DomainUnload +=
          handler;
        AppDomain.CurrentDomain.ProcessExit +=
          handler;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    private void OnShutdown (Object sender, EventArgs e)
    {
        Boolean lockTaken;
        IEnumerator enumerator;
        lockTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            // lockTaken tells the finally block whether Monitor.Exit is needed, so a failed Enter
            // never releases a lock it does not hold.
            Monitor.Enter(classLockObject,ref lockTaken);
            // A Stack enumerates from the top down: if A is registered and then B, B runs before
            // A. If a handler throws, later handlers are skipped and the finally blocks still
            // release the lock.
            enumerator = this.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                          ((EventHandler)enumerator.Current).Invoke(sender, e);
                }
            }
            finally
            {
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
	    }
        }
        finally
        {
            if (lockTaken) Monitor.Exit(classLockObject);
        }
    }

    [SecurityCritical]
    static DomainUnloadStack()
    {
        classLockObject = new Object();
        // classLockObject is assigned first, so the lock exists before Register can be reached
        // through Instance.
        Instance = new DomainUnloadStack();
    }

    [SecuritySafeCritical]
    internal void Register(EventHandler value)
    {
        Boolean lockTaken = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            Monitor.Enter(classLockObject,ref lockTaken);
            RuntimeHelpers.PrepareDelegate(value);
            // Duplicates are not filtered, so a handler registered twice runs twice. Both events
            // are hooked, so each handler runs once for every event raised.
            Push(value);
        }
        finally
        {
            if (lockTaken) Monitor.Exit(classLockObject);
        }
    }
}
