/*
 * Declares generic loading and saving of one reference-type data object to a file, with SaveToFile
 * returning a bool.
 */
namespace Common.Interfaces
{
    public interface IJsonDataManager<TData> where TData : class
    {
        TData LoadFromFile();

        bool SaveToFile(TData data);
    }
}
