namespace SelviZa.PrivateUtilities.Progress
{
    /// <summary>
    /// Progress of a long algorithm, reported in nested partitions of the whole.
    /// </summary>
    public interface IAlgorithmProgress
    {
        double CurrentFractionDone { get; }
        void Log(string msg);
        void PushPartition(double fractionCovered, long partitionCounts, string partitionName);
        void PushPartition(double fractionCovered, string partitionName);
        void PopPartition();
        void IncrementCount();
        void IncrementCount(long numberOfTicks);
        void SetRemainingCountInPartition(long remainingTicks);
        bool BlockUntilSignificantChange(double fractionSignificant, int timeoutInMilliseconds);
    }
}
