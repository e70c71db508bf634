/*
 * Reports progress: set a value for a source, mark it complete, hide it, and collect error
 * reports.
 */
namespace CommonProgressing
{
    public interface ICommonProgress
    {
        void SetProgressValue(int value, int source);
        void ProgressComplete();
        void Hide();

        void CollectErrorReports();
    }
}
