using System;
using System.Net;

namespace Common.Interfaces
{
    /// <summary>
    /// The Http Web request interface.
    /// </summary>
    public interface IHttpWebRequest
    {
        /// <summary>
        /// Gets the URL.
        /// </summary>
        Uri Url { get; }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        string Method { get; set; }

        /// <summary>
        /// Gets the headers.
        /// </summary>
        WebHeaderCollection Headers { get; }

        /// <summary>
        /// Gets or sets if modified since.
        /// </summary>
        DateTime IfModifiedSince { get; set; }

        /// <summary>
        /// Gets the response via this request.
        /// </summary>
        /// <returns>The Http web response instance.</returns>
        IHttpWebResponse GetResponse();
    }
}
