namespace Common.Objects
{
    /// <summary>
    /// The Browser brand enumeration.
    /// </summary>
    public enum BrowserBrand
    {
        /// <summary>
        /// The Other
        /// </summary>
        Other,

        /// <summary>
        /// The Chrome
        /// </summary>
        Chrome,

        /// <summary>
        /// The Edge
        /// </summary>
        Edge,

        /// <summary>
        /// The Firefox
        /// </summary>
        Firefox,

        /// <summary>
        /// The Opera
        /// </summary>
        Opera
    }
}
