/*
 * Browser kinds that IBrowserProxyFactory takes; Other is 0 and is therefore the default value.
 */
namespace Common.Objects
{
    public enum BrowserBrand
    {
        Other,
        Chrome,
        Edge,
        Firefox,
        Opera
    }
}
