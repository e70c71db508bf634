/*
 * Wraps an HttpWebResponse and exposes its headers, status code, a success flag and the body
 * stream, with disposal from the wrapper contract.
 */
using System.IO;
using System.Net;

namespace Common.Interfaces
{
    public interface IHttpWebResponse : IDisposableObjectWrap<HttpWebResponse>
    {
        WebHeaderCollection Headers { get; }
        bool IsSuccessStatusCode { get; }
        HttpStatusCode StatusCode { get; }

        Stream GetResponseStream();
    }
}
