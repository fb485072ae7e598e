/*
 * Declares a view of an HTTP response: status code and text, cookies, last-modified time, content
 * length, body stream and closing.
 */
using System.Net;
using System;
using System.IO;

namespace HttpResponses
{
     interface IHttpResponse
	{
		HttpStatusCode GetStatusCode();
		string GetStatusDescription();
		CookieCollection Cookies { get; }
		DateTime GetLastModified();
		long GetContentLength();
        Stream GetBodyStream();

        void Close();
	}
}
