namespace Common.Interfaces
{
    /// <summary>
    /// The Web client factory interface.
    /// </summary>
    public interface IWebClientFactory
    {
        /// <summary>Creates the web client.</summary>
        /// <returns>The web client instance.</returns>
        IWebClient CreateWebClient();
    }
}
