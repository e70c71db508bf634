/*
 * Exposes WebClient downloads through IWebClient. Both methods are synchronous and let WebClient's
 * WebException reach the caller on failure.
 */
using System.Net;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class WebClientWrap : DisposableObjectWrapBase<WebClient>, IWebClient
    {
        public WebClientWrap(WebClient webClient) : base(webClient)
        {
        }

        public byte[] DownloadData(string address)
        {
            return WrappedObject.DownloadData(address);
        }

        public void DownloadFile(string address, string fileName)
        {
            // Overwrites any existing file at fileName.
            WrappedObject.DownloadFile(address, fileName);
        }
    }
}
