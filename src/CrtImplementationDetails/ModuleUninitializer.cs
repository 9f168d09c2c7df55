/*
 * Keeps one process-wide stack of cleanup handlers and runs all of them when the current
 * application domain unloads or the process exits. The static constructor creates the lock and
 * then the single instance, whose constructor subscribes SingletonDomainUnload to both events.
 * AddHandler pushes handlers under the same lock that the unload callback holds while it invokes
 * them.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
        private static object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the delegate ahead of time so it can be invoked inside the constrained
				// region at unload.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				Monitor.Enter(@lock, ref lockTaken);
				// Stack enumeration starts at the top, so the most recently added handler runs
				// first.
				foreach (EventHandler handler in this)
				{
					handler(source, arguments);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock is created before the instance so that it exists before any AddHandler call
			// on that instance.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}
	}
}
