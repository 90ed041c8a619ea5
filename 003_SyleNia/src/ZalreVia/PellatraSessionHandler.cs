using System.Collections.Specialized;
using System.Linq;
using Android.Util;
using System.Xml.Linq;
using System;
using ZalreVia.Control;
using System.Threading.Tasks;

namespace ZalreVia
{
	public class PellatraSessionHandler
	{
		private const string SESSION_URL = "https://www.tv-portal.example/SILK/services/public/session";
		private const string KILL_URL = "https://www.tv-portal.example/SILK/services/public/session/kill";

		private static PellatraSessionHandler instance;

		private PellatraSessionHandler ()
		{
		}

		/// <summary>
		/// Get Singelton instance
		/// </summary>
		/// <value>The instance.</value>
		public static PellatraSessionHandler Instance {
			get {
				if (instance == null) {
					instance = new PellatraSessionHandler ();
				}
				return instance;
			}
		}


		/// <summary>
		/// Checks if login credentials are set
		/// </summary>
		/// <returns><c>true</c>, if on was logged, <c>false</c> otherwise.</returns>
		public bool IsLoggedOn ()
		{
			return !(AppLogic.Instance.SkySessionId == null && AppLogic.Instance.Password == null && AppLogic.Instance.CustomID == null && AppLogic.Instance.CustomerName == null);
		}

		/// <summary>
		/// Relogin
		/// </summary>
		/// <returns></returns>
		public async Task<bool> ReLoginAsync ()
		{
			if (AppLogic.Instance.SkySessionId == null) {
				return false;
			}
			return await LoginAsync (AppLogic.Instance.CustomerName, AppLogic.Instance.Password);
		}

		/// <summary>
		/// Login user to the platform
		/// </summary>
		/// <returns><c>true</c>, if login succeeded, <c>false</c> otherwise.</returns>
		/// <param name="custommerNumber">Custommer number.</param>
		/// <param name="passwd">Passwd.</param>
		public async Task<bool> LoginAsync (string custommerNumber, string passwd)
		{
			var source = new TaskCompletionSource<bool> ();

			AppLogic.Instance.WebRequestHandler.LoadStringFromURLPost (string.Format ("{0}?customerCode={1}&password={2}&platform=iPhone&deviceId={1}", SESSION_URL, Uri.EscapeDataString (custommerNumber), Uri.EscapeDataString (passwd)), new NameValueCollection (), async (data) => {
				try {
					if (data != null) {
						var xml = XDocument.Parse (data);
						var result = xml.Element ("sessionElement");
						var code = result.Element ("resultCode").Value;

						// these two codes means login crgs are valid
						if (code.Equals ("T_100") || code.Equals ("T_206")) {
							AppLogic.Instance.SkySessionId = result.Element ("pellaTraSessionId").Value;
							AppLogic.Instance.CustomID = result.Element ("customerId").Value;

							// login failed, session is already running
							if (code.Equals ("T_206")) {

								// try to kill session and login again
								if (await KillAync ()) {
									var loginSucc = await LoginAsync (custommerNumber, passwd);
									source.SetResult (loginSucc);

								} else {
									source.SetResult (false);
								}

							} else {
								// login ok
								source.SetResult (true);
							}

						} else {
							//login failed due invalid credentials or whatever
							source.SetResult (false);
						}

					} else {
						//login failed due no data
						source.SetResult (false);
					}			
				} catch (Exception) {
					source.TrySetResult (false);
				}
			});

			return await source.Task;
		}

		/// <summary>
		/// Kills my session
		/// </summary>
		/// <returns><c>true</c>, if my session was killed async, <c>false</c> otherwise.</returns>
		public async Task<bool> KillAync ()
		{
			var source = new TaskCompletionSource<bool> ();
			AppLogic.Instance.WebRequestHandler.LoadStringFromURLPost (string.Format ("{0}?customerId={1}&platform=iPhone&pellatraSessionId={2}", KILL_URL, AppLogic.Instance.CustomID, AppLogic.Instance.SkySessionId), new NameValueCollection (), (data) => {
				try {
					if (data != null) {
						var xml = XDocument.Parse (data);
						var result = xml.Element ("sessionElement");
						var code = result.Element ("resultCode").Value;

						if (code.Equals ("T_100")) {
							source.SetResult (true);
						} else {
							source.SetResult (false);
						}
					} else {
						source.SetResult (false);
					}
				} catch (Exception) {
					source.TrySetResult (false);
				}
			});
			return await source.Task;
		}

		/// <summary>
		/// Logout user and delete current session from Platflorm
		/// </summary>
		/// <returns><c>true</c>, if to sky was logouted, <c>false</c> otherwise.</returns>
		public async Task<bool> LogoutAsync ()
		{
			var source = new TaskCompletionSource<bool> ();

			AppLogic.Instance.WebRequestHandler.LoadStringFromURL (string.Format ("{0}?pellatraSessionId={1}&platform=iPhone", SESSION_URL, AppLogic.Instance.SkySessionId), (data) => {

				try {
					if (data != null) {
						var xml = XDocument.Parse (data);
						var result = xml.Element ("sessionElement");
						var code = result.Element ("resultCode").Value;

						if (code.Equals ("T_100")) {

							ResetData ();
							source.SetResult (true);
					
						} else {
							source.SetResult (false);
						}
					} else {
						source.SetResult (false);
					}
				} catch (Exception) {
					source.TrySetResult (false);
				}
			}, false, "DELETE");

			return await source.Task;
		}

		/// <summary>
		/// Delets all stored data
		/// </summary>
		private void ResetData ()
		{
			AppLogic.Instance.SkySessionId = null;
			AppLogic.Instance.Password = null;
			AppLogic.Instance.CustomID = null;
			AppLogic.Instance.CustomerName = null;
		}

	}

}
