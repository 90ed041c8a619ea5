// Stand-in for the servers the app talks to (see README: stubs/Backend).
namespace Backend
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
