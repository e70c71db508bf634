namespace Common.Interfaces
{
    /// <summary>
    /// Json data manager interface.
    /// </summary>
    /// <typeparam name="TData">The type of the data.</typeparam>
    public interface IJsonDataManager<TData>
        where TData : class
    {
        /// <summary>
        /// Loads the data from file.
        /// </summary>
        /// <returns>The data.</returns>
        TData LoadFromFile();

        /// <summary>
        /// Saves to file.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>True if data successfully saved; otherwise false.</returns>
        bool SaveToFile(TData data);
    }
}
