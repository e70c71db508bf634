using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Common configuration manager interface.
    /// </summary>
    public interface ICommonConfigurationManager : IJsonDataManager<CommonConfiguration>
    {
    }
}
