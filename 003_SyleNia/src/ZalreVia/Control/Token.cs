/*
 * Result codes plus a struct pairing one code with a message, cookie name and URL parameters. A
 * default Token carries Code OK, because OK is zero.
 */
using System;

namespace ZalreVia.Control
{
	public	enum TOKEN_CODE
	{
		OK = 0,
		INPUT_FIELD_NON_VALID,
		ERROR,
		APPLE_ERROR,
		JSON_ERROR,
		DATA_MALFORMED,
		COULD_NOT_AUTH,
		WRONG_SHARED_SECRET,
		SERVER_NOT_AVAILABLE,
		SUBS_VALID_BUT_EXPIRED,
		SANDBOX_SENT_TO_PROD,
		PROD_SENT_TO_SANDBOX,
		HTTP_ERROR
	}

	public struct Token
	{
		public TOKEN_CODE Code;
		public String Message;
		public String CookieName;
		public String UrlParams;
	}
}
