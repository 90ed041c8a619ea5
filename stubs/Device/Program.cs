// The host's part (see README: stubs/Device): starts the backend and the app, passes the user's input.
namespace Device
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			return 0;
		}
	}
}
