/*
 * Sends a push-registration token to a server only when it differs from the token AppLogic already
 * has stored. RegisteredSuccessfully posts the token, app name and sandbox flag as JSON in a
 * "request" form field to the configured URL. The stored PushToken changes only when the server
 * replies with msg "OK", so a failed post keeps the old value and a later call tries again.
 * Subclasses supply RegisterPush and UnregisterPush for their platform.
 */
using System;
using System.Json;
using System.Collections.Specialized;

namespace ZalreVia.Control
{
	public abstract class APushNotifications : IPushNotifications
	{

		string url;
		string appName;
		bool sandbox;

		public abstract void RegisterPush();
		public abstract void UnregisterPush();

		public APushNotifications(string url, string appName, bool sandbox)
		{
			this.url = url;
			this.appName = appName;
			this.sandbox = sandbox;
		}


		public void RegisteredSuccessfully(string token)
		{
			NonBlockingConsole.WriteLine("Push Notifications found: {0}", token);

			if (!token.Equals(AppLogic.Instance.PushToken))
			{
				NonBlockingConsole.WriteLine("NEW Push Notifications registered: {0}", token);
				var request = new JsonObject { { "device", token }, { "app", appName },{"sandbox", sandbox} };
				AppLogic.Instance.WebRequestHandler.LoadStringFromURLPost(url,
																		  new NameValueCollection { { "request", request.ToString() } },
																		  (data) => {
																			  // A null or empty response is ignored and nothing is
																			  // logged, so PushToken stays as it was.
																			  if (data != null && data.Length > 0)
																			  {
																				  var serverResponse = JsonValue.Parse(data);
																				  var msg = (string)serverResponse["msg"];

																				  if (msg.Equals("OK"))
																				  {
																					  AppLogic.Instance.PushToken = token;
																					  NonBlockingConsole.WriteLine("NEW Push Notifications sent: {0}", token);
																				  }else{
																					  NonBlockingConsole.WriteLine("NEW Push Notifications was NOT register: {0} error: {1}", token, data);
																				  }
																			  }
																		  });
			}
			else
			{
				NonBlockingConsole.WriteLine("OLD Push Notifications registered: {0}", token);
			}
		}

		public void FailedToRegister(Exception e)
		{

		}
	}
}
