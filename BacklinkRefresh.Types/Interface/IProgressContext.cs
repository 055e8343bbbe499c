/*
 * Declares how a long task reports progress and status, checks Cancelled, and finishes.
 */
namespace BacklinkRefresh.Types.Interface
{
    public interface IProgressContext
    {
        void UpdateProgress(double progress);
        void UpdateStatus(string status);
        void UpdateSubStatus(string status);
        void Finish();
        bool Cancelled { get; }
        GeneratingProgressEventArgs EventArgs { get; set; }
    }
}
