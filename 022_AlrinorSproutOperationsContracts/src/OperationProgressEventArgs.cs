namespace Alrinor.Sprout.Operations.Contracts
{
    using System;

    /// <summary>
    /// Event args for <see cref="IOperation.Progress"/>
    /// </summary>
    public sealed class OperationProgressEventArgs : EventArgs
    {
        private readonly int currentProgress;
        private readonly IOperation operation;
        private readonly int totalProgress;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationProgressEventArgs"/> class.
        /// </summary>
        /// <param name="operation">The operation whose progress was reported.</param>
        /// <param name="currentProgress">The progress currently achieved.</param>
        /// <param name="totalProgress">The total progress to be achieved to complete the operation.</param>
        public OperationProgressEventArgs(IOperation operation, int currentProgress, int totalProgress)
        {
            // Both values must be non-negative; the operation itself is not checked and may be
            // null.
            if (currentProgress < 0)
            {
                throw new ArgumentException(@"The currentProgress must be a non-negative number.");
            }
            if (totalProgress < 0)
            {
                throw new ArgumentException(@"The totalProgress must be a non-negative number.");
            }
            this.operation = operation;
            // A current value above the total is clamped to the total, so CurrentProgress never
            // exceeds TotalProgress. For example, (12, 10) is stored as 10 of 10 and reads as
            // completed.
            this.currentProgress = Math.Min(currentProgress, totalProgress);
            this.totalProgress = totalProgress;
        }

        /// <summary>
        /// Gets the current progress.
        /// </summary>
        /// <value>The current progress.</value>
        public int CurrentProgress
        {
            get { return this.currentProgress; }
        }

        /// <summary>
        /// Gets a value indicating whether the operation has been cancelled as per the progress indication and was stopped short of completion.
        /// </summary>
        /// <value><see langword="true"/> if this instance is cancelled; otherwise, <see langword="false"/>.</value>
        public bool IsCancelled
        {
            get
            {
                // A total of zero acts as the cancel signal. Current is clamped to total, so (0,
                // 0) or (5, 0) both become 0 of 0, which reads as cancelled and never as completed
                // or starting.
                if (this.CurrentProgress != this.TotalProgress)
                {
                    return false;
                }
                return this.TotalProgress == 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the operation has been completed as per the progress indication.
        /// </summary>
        /// <value><see langword="true"/> if this instance is completed; otherwise, <see langword="false"/>.</value>
        public bool IsCompleted
        {
            get
            {
                if (this.CurrentProgress != this.TotalProgress)
                {
                    return false;
                }
                return this.TotalProgress > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the operation has just started as per the progress indication.
        /// </summary>
        /// <value><see langword="true"/> if this instance is starting; otherwise, <see langword="false"/>.</value>
        public bool IsStarting
        {
            get
            {
                // Starting requires current zero with a positive total, so 0 of 0 is cancelled and
                // never starting.
                if (this.CurrentProgress != 0)
                {
                    return false;
                }
                return this.TotalProgress > 0;
            }
        }

        /// <summary>
        /// Gets the operation.
        /// </summary>
        /// <value>The <see cref="IOperation"/> whose progress was reported.</value>
        public IOperation Operation
        {
            get { return this.operation; }
        }

        /// <summary>
        /// Gets the total progress to be achieved to complete the operation.
        /// </summary>
        /// <value>The total progress.</value>
        public int TotalProgress
        {
            get { return this.totalProgress; }
        }
    }
}
