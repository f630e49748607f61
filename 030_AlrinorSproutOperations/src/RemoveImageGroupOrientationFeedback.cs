namespace Alrinor.Sprout.Operations
{
    using System.Collections.Generic;

    using Alrinor.Sprout.Dom.Imaging;

    /// <summary>
    /// Feedback after removing specific image group orientation.
    /// </summary>
    public sealed class RemoveImageGroupOrientationFeedback : Feedback
    {
        /// <summary>
        /// Readonly, so the reason can only be set while the feedback is being constructed and
        /// stays fixed for its lifetime.
        /// </summary>
        private readonly ReasonKind reason;

        /// <summary>
        /// Creates the feedback of an orientation removal for the given reason.
        /// </summary>
        public RemoveImageGroupOrientationFeedback(OperationContext operationContext, ReasonKind reason)
            : base(operationContext)
        {
            this.reason = reason;
        }

        /// <summary>
        /// Gets the image groups that were modified.
        /// </summary>
        public IList<IImageGroup> ModifiedImageGroups { get; internal set; }

        /// <summary>
        /// Gets the kind of remove operation that was performed.
        /// </summary>
        public ReasonKind Reason
        {
            // Read-only view of the stored reason, so callers outside the class cannot change why
            // the orientation was removed.
            get { return this.reason; }
        }

        /// <summary>
        /// Kinds of reasons of an image group orientation removal.
        /// </summary>
        public enum ReasonKind
        {
            /// <summary>
            /// An image was deleted.
            /// </summary>
            DeleteImage,

            /// <summary>
            /// An image was removed from the image group.
            /// </summary>
            RemoveImageFromImageGroup,

            /// <summary>
            /// Two image groups were merged.
            /// </summary>
            MergeImageGroup
        }
    }
}
