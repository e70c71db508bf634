/*
 * Creates a new web client wrapper, which is disposable through its wrapper contract.
 */
namespace Common.Interfaces
{
    public interface IWebClientFactory
    {
        IWebClient CreateWebClient();
    }
}
