/*
 * Wraps a WebClient and downloads an address either to a byte array or to a file.
 */
using System.Net;

namespace Common.Interfaces
{
    public interface IWebClient : IDisposableObjectWrap<WebClient>
    {
        byte[] DownloadData(string address);
        void DownloadFile(string address, string fileName);
    }
}
