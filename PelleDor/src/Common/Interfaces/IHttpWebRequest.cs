/*
 * Declares a request wrapper with URL, method, headers and If-Modified-Since; its GetResponse
 * returns a wrapped response rather than HttpWebResponse.
 */
using System;
using System.Net;

namespace Common.Interfaces
{
    public interface IHttpWebRequest
    {
        Uri Url { get; }
        string Method { get; set; }
        WebHeaderCollection Headers { get; }
        DateTime IfModifiedSince { get; set; }

        IHttpWebResponse GetResponse();
    }
}
