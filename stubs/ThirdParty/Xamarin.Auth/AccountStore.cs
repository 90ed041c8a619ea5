// Stand-in for Xamarin.Auth's AccountStore (see README: stubs/ThirdParty): a store kept in memory.
using Android.Content;

namespace Xamarin.Auth
{
	public class AccountStore
	{
		AccountStore()
		{
		}

		public static AccountStore Create(Context context)
		{
			return new AccountStore();
		}
	}
}
