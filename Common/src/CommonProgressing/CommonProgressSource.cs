namespace CommonProgressing
{
    /// <summary>
    /// The Common progress source enumeration.
    /// </summary>
    public enum CommonProgressSource
    {
        /// <summary>
        /// The MSI source.
        /// </summary>
        Msi,

        /// <summary>
        /// The Communicator source.
        /// </summary>
        Communicator
    }
}
