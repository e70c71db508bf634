using System.IO;
using System.Net;

namespace Common.Interfaces
{
    /// <summary>
    /// The Http Web response interface.
    /// </summary>
    /// <seealso cref="Common.Interfaces.IDisposableObjectWrap{System.Net.HttpWebResponse}" />
    public interface IHttpWebResponse : IDisposableObjectWrap<HttpWebResponse>
    {
        /// <summary>
        /// Gets the headers.
        /// </summary>
        WebHeaderCollection Headers { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is success status.
        /// </summary>
        bool IsSuccessStatusCode { get; }

        /// <summary>
        /// Gets the status code.
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Gets the response stream.
        /// </summary>
        /// <returns>The stream instance.</returns>
        Stream GetResponseStream();
    }
}
