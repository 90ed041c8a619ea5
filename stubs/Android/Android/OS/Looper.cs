// Stand-in for Mono.Android's Android.OS.Looper (see README: stubs/Android): one thread running a queue of
// messages in order of due time; the app's UI thread is the main looper.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		[ThreadStatic]
		static Looper current;

		readonly List<Message> queue = new List<Message>();
		readonly Stopwatch clock = Stopwatch.StartNew();
		long sequence; // messages posted so far; the device reads it to tell when the app has settled
		bool quitting;

		Looper(string name)
		{
			Context = new UiSynchronizationContext(this);
			Thread = new Thread(Loop) { Name = name, IsBackground = true };
		}

		public static Looper MainLooper { get; private set; }

		internal Thread Thread { get; }

		internal SynchronizationContext Context { get; }

		internal Handler MainHandler { get; private set; }

		internal bool IsCurrentThread { get { return Thread == System.Threading.Thread.CurrentThread; } }

		internal long Now { get { return clock.ElapsedMilliseconds; } }

		internal static Action<Exception> UncaughtException;

		public static Looper MyLooper() { return current; }

		internal static Looper StartMain()
		{
			MainLooper = new Looper("main");
			MainLooper.MainHandler = new Handler(MainLooper);
			MainLooper.Thread.Start();
			return MainLooper;
		}

		internal void Enqueue(Handler owner, Action callback, long delayMillis)
		{
			lock (queue)
			{
				var message = new Message { When = Now + Math.Max(0, delayMillis), Owner = owner, Callback = callback };
				sequence++;
				int i = queue.Count;
				while (i > 0 && queue[i - 1].When > message.When)
					i--;
				queue.Insert(i, message);
				Monitor.PulseAll(queue);
			}
		}

		internal void Remove(Handler owner, Action callback)
		{
			lock (queue)
				queue.RemoveAll(m => m.Owner == owner && Equals(m.Callback, callback));
		}

		internal void Quit()
		{
			lock (queue)
			{
				quitting = true;
				Monitor.PulseAll(queue);
			}
			if (!IsCurrentThread)
				Thread.Join();
		}

		void Loop()
		{
			current = this;
			SynchronizationContext.SetSynchronizationContext(Context);
			while (true)
			{
				Message next = null;
				lock (queue)
				{
					while (!quitting)
					{
						if (queue.Count > 0 && queue[0].When <= Now)
						{
							next = queue[0];
							queue.RemoveAt(0);
							break;
						}
						Monitor.Wait(queue, queue.Count > 0 ? (int)Math.Min(int.MaxValue, queue[0].When - Now) : -1);
					}
				}
				if (next == null)
					return;
				try
				{
					next.Callback();
				}
				catch (Exception e)
				{
					if (UncaughtException == null)
						throw;
					UncaughtException(e);
				}
			}
		}

		sealed class Message
		{
			public long When;
			public Handler Owner;
			public Action Callback;
		}

		sealed class UiSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;

			public UiSynchronizationContext(Looper looper) { this.looper = looper; }

			public override SynchronizationContext CreateCopy() { return this; }

			public override void Post(SendOrPostCallback d, object state) { looper.Enqueue(null, () => d(state), 0); }

			public override void Send(SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread)
				{
					d(state);
					return;
				}
				Exception error = null;
				using (var done = new ManualResetEventSlim())
				{
					looper.Enqueue(null, () => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0);
					done.Wait();
				}
				if (error != null)
					throw new System.Reflection.TargetInvocationException(error);
			}
		}
	}
}
