/*
 * Creates requests wrapped as IHttpWebRequest. The cast throws InvalidCastException for schemes
 * such as ftp or file.
 */
using System.Net;
using Common.Interfaces;

namespace Common.Managers
{
    public class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        public IHttpWebRequest WebRequestCreate(string requestUriString)
        {
            return new HttpWebRequestWrap((HttpWebRequest)WebRequest.Create(requestUriString));
        }
    }
}
