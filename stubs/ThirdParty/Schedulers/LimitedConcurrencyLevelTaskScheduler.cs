// Stand-in for ParallelExtensionsExtras' System.Threading.Tasks.Schedulers.LimitedConcurrencyLevelTaskScheduler
// (see README: stubs/ThirdParty): a task scheduler that runs at most the given number of tasks at once, in the
// order they were queued, on thread-pool threads.
using System.Collections.Generic;

namespace System.Threading.Tasks.Schedulers
{
	public class LimitedConcurrencyLevelTaskScheduler : TaskScheduler
	{
		[ThreadStatic]
		static LimitedConcurrencyLevelTaskScheduler runningOnThisThread;

		readonly LinkedList<Task> tasks = new LinkedList<Task>();
		readonly int maxDegreeOfParallelism;
		int workers;

		public LimitedConcurrencyLevelTaskScheduler(int maxDegreeOfParallelism)
		{
			if (maxDegreeOfParallelism < 1)
				throw new ArgumentOutOfRangeException(nameof(maxDegreeOfParallelism));
			this.maxDegreeOfParallelism = maxDegreeOfParallelism;
		}

		public sealed override int MaximumConcurrencyLevel {
			get { return maxDegreeOfParallelism; }
		}

		protected sealed override void QueueTask(Task task)
		{
			lock (tasks) {
				tasks.AddLast(task);
				if (workers < maxDegreeOfParallelism) {
					workers++;
					ThreadPool.UnsafeQueueUserWorkItem(_ => RunQueuedTasks(), null);
				}
			}
		}

		void RunQueuedTasks()
		{
			runningOnThisThread = this;
			try {
				while (true) {
					Task task;
					lock (tasks) {
						if (tasks.Count == 0) {
							workers--;
							return;
						}
						task = tasks.First.Value;
						tasks.RemoveFirst();
					}
					TryExecuteTask(task);
				}
			} finally {
				runningOnThisThread = null;
			}
		}

		/// <summary>Runs a task inline only on a thread that already works for this scheduler.</summary>
		protected sealed override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			if (runningOnThisThread != this)
				return false;
			if (taskWasPreviouslyQueued && !TryDequeue(task))
				return false;
			return TryExecuteTask(task);
		}

		protected sealed override bool TryDequeue(Task task)
		{
			lock (tasks)
				return tasks.Remove(task);
		}

		protected sealed override IEnumerable<Task> GetScheduledTasks()
		{
			lock (tasks)
				return new List<Task>(tasks);
		}
	}
}
