/*
 * HTTP response abstraction exposing status, description, cookies, last-modified time, length,
 * body stream and Close.
 */
using System;
using System.IO;
using System.Net;
namespace HttpResponses;

internal interface IHttpResponse
{
	HttpStatusCode GetStatusCode();

	string GetStatusDescription();

	CookieCollection Cookies { get; }

	DateTime GetLastModified();

	long GetContentLength();

	Stream GetResponseStream();

	void Close();
}
