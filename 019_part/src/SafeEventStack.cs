/*
 * Runs a stack of EventHandler delegates when the application domain unloads or the process exits.
 * Register pushes each handler under a static lock, and OnUnload, which the constructor hooks to
 * both events, takes the same lock and invokes the handlers, passing on its sender and arguments.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

#pragma warning disable 0809, 0628, 0114, 0108

internal class SafeEventStack : Stack
{
	private static object syncRoot;

	internal static SafeEventStack Instance;

	[SecuritySafeCritical]
	internal void Register(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(SafeEventStack.syncRoot, ref lockTaken);
			// Preparing the delegate now compiles its target ahead of time, so it can run during
			// unload without needing to be compiled then.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(SafeEventStack.syncRoot);
			}
		}
	}

	[SecurityCritical]
	static SafeEventStack()
	{
		SafeEventStack.syncRoot = new object();
		SafeEventStack.Instance = new SafeEventStack();
	}

	[SecuritySafeCritical]
	private SafeEventStack()
	{
		EventHandler eventHandler;
		eventHandler = new EventHandler(this.OnUnload);
		AppDomain.CurrentDomain.DomainUnload += eventHandler;
		AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	private void OnUnload(object sender, EventArgs e)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(SafeEventStack.syncRoot, ref lockTaken);
			IEnumerator enumerator = this.GetEnumerator();
			try
			{
				// Stack enumeration starts at the top, so if A and then B are registered, B runs
				// first; an exception thrown by a handler stops the handlers after it.
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current).Invoke(sender, e);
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
				Monitor.Exit(SafeEventStack.syncRoot);
			}
		}
	}
}
