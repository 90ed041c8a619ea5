using System;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;


namespace ZalreVia.Control
{
	public static class NonBlockingConsole
	{

		static LimitedConcurrencyLevelTaskScheduler tasker = new LimitedConcurrencyLevelTaskScheduler(1);
		static TaskFactory taskFact = new TaskFactory(tasker);

		public static void Write(string format, params object[] objects)
		{
			taskFact.StartNew(() => Console.Write(format, objects));
		}		
		public static void WriteLine(string format, params object[] objects)
		{
			taskFact.StartNew(() => Console.WriteLine(format, objects));
		}

		public static void WriteLine(object value)
		{
			taskFact.StartNew(() => Console.WriteLine(value));
		}

	}
}
