/*
 * Builds a request wrapper from a URI given as a string and returns it as the interface.
 */
namespace Common.Interfaces
{
    public interface IHttpWebRequestFactory
    {
        IHttpWebRequest WebRequestCreate(string requestUriString);
    }
}
