// Stand-in for Xamarin.Auth's AccountStore (see README: stubs/ThirdParty): the app only creates it, so it keeps nothing.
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
