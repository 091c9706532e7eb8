/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the current application
 * domain unloads or the process exits. The static constructor builds a single instance, which
 * subscribes OnExit to both events. AddHandler pushes handlers under a shared lock, and OnExit
 * replays them under the same lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

internal class ProcessExitStack : System.Collections.Stack
{
	private static object _lock;

	internal static ProcessExitStack Instance;

	[SecuritySafeCritical]
	internal void AddHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(_lock, ref lockTaken);
			// PrepareDelegate prepares the handler ahead of time, so it can run inside the
			// constrained region at exit.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(_lock);
			}
		}
	}

	[SecurityCritical]
	static ProcessExitStack()
	{
		_lock = new object();
		Instance = new ProcessExitStack();
	}

	[SecuritySafeCritical]
	private ProcessExitStack()
	{
		EventHandler handler = new EventHandler(OnExit);
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	private void OnExit(object sender, EventArgs e)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(_lock, ref lockTaken);
			// Stack enumeration yields the newest entry first, so handlers fire in reverse order
			// of registration: if A is added and then B, B runs before A.
			IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(sender, e);
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = enumerator as IDisposable) != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(_lock);
			}
		}
	}
}
