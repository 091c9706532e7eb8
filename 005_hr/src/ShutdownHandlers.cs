/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. Register and OnShutdown take the same lock, so a registration
 * cannot interleave with a running shutdown pass. Because the store is a Stack, the handlers run
 * in reverse order of registration.
 */
using System;
using System.Collections;
using System.Security;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;

internal class ShutdownHandlers : Stack
{
	private static readonly object lockObject;

	internal static readonly ShutdownHandlers Instance;

	[SecuritySafeCritical]
	internal void Register(EventHandler eventHandler)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			// Entering with a ref flag lets the finally block release the lock only if it was
			// actually taken.
			Monitor.Enter(lockObject, ref flag);
			// Prepares the handler ahead of time so it can run inside the constrained shutdown
			// region.
			RuntimeHelpers.PrepareDelegate(eventHandler);
			Push(eventHandler);
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(lockObject);
			}
		}
	}

	[SecurityCritical]
	static ShutdownHandlers()
	{
		lockObject = new object();
		Instance = new ShutdownHandlers();
	}

	[SecuritySafeCritical]
	private ShutdownHandlers()
	{
		// Handlers stay on the stack after they run, so each of these events that fires runs all
		// of them again.
		EventHandler value = OnShutdown;
		AppDomain.CurrentDomain.DomainUnload += value;
		AppDomain.CurrentDomain.ProcessExit += value;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	private void OnShutdown(object sender, EventArgs e)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(lockObject, ref flag);
			IEnumerator enumerator = GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EventHandler eventHandler = (EventHandler)enumerator.Current;
					eventHandler(sender, e);
				}
			}
			finally
			{
				IDisposable disposable;
				disposable = (enumerator as IDisposable);
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (flag)
			{
				Monitor.Exit(lockObject);
			}
		}
	}
}
