using System.Net;

namespace Common.Interfaces
{
    /// <summary>
    /// The Web client interface.
    /// </summary>
    /// <seealso cref="Common.Interfaces.IDisposableObjectWrap{System.Net.WebClient}" />
    public interface IWebClient : IDisposableObjectWrap<WebClient>
    {
        /// <summary>
        /// Downloads the data.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The byte array values of downloaded content.</returns>
        byte[] DownloadData(string address);

        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <param name="fileName">The file name.</param>
        void DownloadFile(string address, string fileName);
    }
}
