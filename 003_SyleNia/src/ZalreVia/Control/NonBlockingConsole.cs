/*
 * Queues console writes on a task scheduler limited to one concurrent task. Callers return without
 * waiting for the output, and no two writes run at the same time.
 */
using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;


namespace ZalreVia.Control
{
	public static class NonBlockingConsole
	{

		static LimitedConcurrencyLevelTaskScheduler scheduler = new LimitedConcurrencyLevelTaskScheduler(1);
		static TaskFactory taskFactory = new TaskFactory(scheduler);

		public static void Write(string format, params object[] objects)
		{
			taskFactory.StartNew(() => Console.Write(format, objects));
		}		
		public static void WriteLine(string format, params object[] objects)
		{
			taskFactory.StartNew(() => Console.WriteLine(format, objects));
		}

		public static void WriteLine(object value)
		{
			taskFactory.StartNew(() => Console.WriteLine(value));
		}

	}
}
