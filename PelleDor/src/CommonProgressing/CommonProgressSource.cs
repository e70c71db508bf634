/*
 * Two progress sources, Msi and Communicator; ICommonProgress receives the source as a plain int.
 */
namespace CommonProgressing
{
    public enum CommonProgressSource
    {
        Msi,
        Communicator
    }
}
