/*
 * Inspects failures from web calls and flags when the back end reports that it is unavailable.
 * HandleError clears the flag on every call and sets it only for one kind of 503 response, which
 * also shows the app's no-back-end message.
 */
using System;

using System.Net;

namespace ZalreVia.Control {
    public class ErrorHandler {
        public ErrorHandler() {
        }

        public bool isServiceUnavailable = false;


        public void HandleHttpError(string aClass, String methodName, HttpStatusCode errNo, string url) {
            switch (errNo) {
                case HttpStatusCode.NotFound:
                    {
                        break;

                    }

                case HttpStatusCode.ServiceUnavailable:
                    {
                        break;
                    }



                default:
                    {

                        break;
                    }



            }

        }


        public void HandleError(string aClass, string methodName, Exception e) {
            isServiceUnavailable = false;

            if (e is WebException) {
                WebException we = e as WebException;

                // The response is disposed after it has been inspected. A WebException that
                // carries no HTTP response, such as a timeout, leaves the flag false.
                using (var response = we.Response as HttpWebResponse) {
                    if (response != null) {
                        // Only a bare 503 counts: ContentLength is -1 when the length is unknown
                        // or 0 when the body is empty, and no content type may be given. A 503
                        // that carries a body is ignored.
                        if (response.StatusCode == HttpStatusCode.ServiceUnavailable && response.ContentLength <= 0 && string.IsNullOrEmpty(response.ContentType)) {
                            this.isServiceUnavailable = true;
                            AppLogic.Instance.ShowNoBackEndMessage();
                        }
                    }
                }
            }



        }
	}


}
