/*
 * Keeps one shared stack of EventHandler callbacks and runs them when the domain unloads or the
 * process exits. The static constructor builds the lock and the sole instance, whose constructor
 * hooks OnUnload to both events. Register and OnUnload take the same lock, and handlers run newest
 * first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

internal class HandlerStack : Stack
{
    [SecuritySafeCritical]
    internal void Register(EventHandler handler)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(syncRoot, ref flag);
			RuntimeHelpers.PrepareDelegate(handler);
			base.Push(handler);
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	[SecurityCritical]
	static HandlerStack()
	{
		HandlerStack.syncRoot = new object();
		HandlerStack.Instance = new HandlerStack();
	}

	[SecuritySafeCritical]
	private HandlerStack()
	{
		EventHandler value = new EventHandler(this.OnUnload);
		AppDomain.CurrentDomain.DomainUnload += value;
		AppDomain.CurrentDomain.ProcessExit += value;
	}

    [PrePrepareMethod]
    [SecurityCritical]
    private void OnUnload(object sender, EventArgs e)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(syncRoot, ref flag);
			IEnumerator enumerator = base.GetEnumerator();
			try
			{
				// A handler that throws ends the loop, and the older handlers below it are not
				// called. A handler that calls Register here re-enters the lock on the same thread
				// and pushes onto the stack being enumerated, so the next MoveNext throws
				// InvalidOperationException.
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current).Invoke(sender, e);
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = (enumerator as IDisposable)) != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	private static object syncRoot;

	internal static HandlerStack Instance;
}
