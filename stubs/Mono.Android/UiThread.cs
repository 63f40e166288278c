// Stand-in for the Android host: the phone's one UI thread (its Looper), with a SynchronizationContext,
// so awaits, RunOnUiThread, lifecycle calls, taps and animation events all run on it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Android.StandIn
{
	public sealed class UiThread : SynchronizationContext
	{
		readonly object gate = new object ();
		readonly SortedDictionary<(long due, long seq), Action> queue = new SortedDictionary<(long, long), Action> ();
		readonly Stopwatch clock = Stopwatch.StartNew ();
		readonly Thread thread;
		long seq;
		bool stopped;

		/// <summary>The first exception the app did not catch: on a phone it ends the app.</summary>
		public Exception Crash { get; private set; }

		public UiThread ()
		{
			thread = new Thread (Loop) { IsBackground = true, Name = "UI" };
			thread.Start ();
		}

		public bool IsCurrent { get { return Thread.CurrentThread == thread; } }

		public void Post (Action action, long delayMs = 0)
		{
			lock (gate) {
				if (stopped)
					return;
				queue.Add ((clock.ElapsedMilliseconds + Math.Max (0, delayMs), seq++), action);
				Monitor.PulseAll (gate);
			}
		}

		public override void Post (SendOrPostCallback d, object state)
		{
			Post (() => d (state));
		}

		public override void Send (SendOrPostCallback d, object state)
		{
			Invoke (() => { d (state); return 0; });
		}

		/// <summary>Runs the function on the UI thread and waits for its result.</summary>
		public T Invoke<T> (Func<T> func)
		{
			if (IsCurrent)
				return func ();
			T result = default (T);
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				Post (() => {
					try {
						result = func ();
					} catch (Exception ex) {
						error = ex;
					} finally {
						done.Set ();
					}
				});
				if (!done.Wait (60000))
					throw new TimeoutException ("The UI thread did not answer within 60 s.");
			}
			if (error != null)
				throw new InvalidOperationException (error.Message, error);
			return result;
		}

		public void Stop ()
		{
			lock (gate) {
				stopped = true;
				queue.Clear ();
				Monitor.PulseAll (gate);
			}
		}

		void Loop ()
		{
			SetSynchronizationContext (this);
			while (true) {
				Action action;
				lock (gate) {
					while (true) {
						if (stopped)
							return;
						if (queue.Count > 0) {
							var first = queue.Keys.First ();
							long wait = first.due - clock.ElapsedMilliseconds;
							if (wait <= 0) {
								action = queue [first];
								queue.Remove (first);
								break;
							}
							Monitor.Wait (gate, (int)Math.Min (wait, 1000));
						} else {
							Monitor.Wait (gate, 1000);
						}
					}
				}
				try {
					action ();
				} catch (Exception ex) {
					if (Crash == null)
						Crash = ex;
					Console.Error.WriteLine ("FATAL EXCEPTION on the UI thread: " + ex);
				}
			}
		}
	}
}
