/*
 * Creates a new wrapped WebClient on every call, so each caller gets a separate instance.
 */
using System.Net;
using Common.Interfaces;

namespace Common.Managers
{
    public class WebClientFactory : IWebClientFactory
    {
        public IWebClient CreateWebClient()
        {
            return new WebClientWrap(new WebClient());
        }
    }
}
