/*
 * Wraps HttpWebRequest and its response behind interfaces so callers can check status codes
 * instead of catching errors for them. GetResponse returns error responses as well as successes,
 * and callers tell them apart with IsSuccessStatusCode.
 */
using System;
using System.IO;
using System.Net;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class HttpWebRequestWrap : IHttpWebRequest
    {
        public class HttpWebResponseWrap : DisposableObjectWrapBase<HttpWebResponse>, IHttpWebResponse
        {
            public static bool IsSuccessHttpStatusCode(HttpStatusCode statusCode)
            {
                // The range 200–299 is inclusive: 204 counts as success, while 304 and 404 do not.
                return ((int)statusCode >= 200 && (int)statusCode <= 299);
            }

            public WebHeaderCollection Headers => WrappedObject.Headers;

            public HttpWebResponseWrap(HttpWebResponse webResponse) : base(webResponse)
            {
            }

            public bool IsSuccessStatusCode => IsSuccessHttpStatusCode(StatusCode);

            public HttpStatusCode StatusCode => WrappedObject.StatusCode;

            public Stream GetResponseStream()
            {
                return WrappedObject.GetResponseStream();
            }
        }

        private readonly HttpWebRequest request;

        public Uri Url => request.RequestUri;

        public string Method
        {
            get => request.Method;
            set => request.Method = value;
        }

        public WebHeaderCollection Headers => request.Headers;

        public DateTime IfModifiedSince
        {
            get => request.IfModifiedSince;
            set => request.IfModifiedSince = value;
        }

        public HttpWebRequestWrap(HttpWebRequest webRequest)
        {
            request = webRequest;
        }

        public IHttpWebResponse GetResponse()
        {
            WebResponse webResponse;
            try
            {
                webResponse = request.GetResponse();
            }
            catch (WebException ex)
            {
                // A missing response means no HTTP answer arrived at all, as on a timeout or a
                // failed name lookup, so the exception is rethrown unchanged.
                if (ex.Response == null)
                {
                    throw;
                }

                // An HTTP error status such as 404 arrives as a WebException that carries the
                // response. That response is returned like a success, so the caller sees its
                // status code.
                webResponse = ex.Response;
            }

            return new HttpWebResponseWrap((HttpWebResponse)webResponse);
        }
    }
}
