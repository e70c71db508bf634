// Stand-in for ServiceStack.IReturn<T> of the ServiceStack.Interfaces package: the marker that
// names a request's response type.
namespace ServiceStack
{
    public interface IReturn<T>
    {
    }
}
