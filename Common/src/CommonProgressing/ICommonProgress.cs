namespace CommonProgressing
{
    /// <summary>
    /// The Common progress interface.
    /// </summary>
    public interface ICommonProgress
    {
        /// <summary>
        /// Sets the progress value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="source">The source.</param>
        void SetProgressValue(int value, int source);
        
        /// <summary>
        /// Progresses the complete.
        /// </summary>
        void ProgressComplete();
        
        /// <summary>
        /// Hides this instance.
        /// </summary>
        void Hide();

        /// <summary>
        /// Collects the error reports.
        /// </summary>
        void CollectErrorReports();
    }
}
