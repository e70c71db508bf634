namespace Common.Interfaces
{
    /// <summary>
    /// Http web request factory interface.
    /// </summary>
    public interface IHttpWebRequestFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="IHttpWebRequest"/>
        /// </summary>
        /// <param name="requestUriString">The request URI string.</param>
        /// <returns>The <see cref="IHttpWebRequest"/> instance.</returns>
        IHttpWebRequest WebRequestCreate(string requestUriString);
    }
}
