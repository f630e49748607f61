namespace Alrinor.Sprout.Operations
{
    /// <summary>
    /// Provides a base class for feedback of an operation and is not a member of the public API
    /// </summary>
    /// <remarks>
    /// The implementation of the properties is not thread-safe.
    /// A member must not be used by concurrent threads.
    /// </remarks>
    public abstract class Feedback
    {
        /// <summary>
        /// Defines the operation context for which this instance is provided
        /// </summary>
        private readonly OperationContext operationContext;

        /// <summary>
        /// Defines the new value that is associated with this instance
        /// </summary>
        private object newValue;

        /// <summary>
        /// Defines the state of the operation that is associated with this instance
        /// </summary>
        private OperationState operationState;

        /// <summary>
        /// Defines the state of feedback that is associated with this instance
        /// </summary>
        private FeedbackState state;

        /// <summary>
        /// Initializes a new instance of the <see cref="Feedback" /> class
        /// </summary>
        /// <param name="operationContext">The operation context</param>
        protected Feedback(OperationContext operationContext)
        {
            // The first constructor starts every feedback in the Prepared operation state.
            this.operationContext = operationContext;
            operationState = OperationState.Prepared;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Feedback" /> class
        /// </summary>
        /// <param name="operationContext">The operation context</param>
        /// <param name="operationState">The operation state</param>
        protected Feedback(OperationContext operationContext, OperationState operationState)
        {
            this.operationContext = operationContext;
            // This constructor lets a subclass start from any state, bypassing the Prepared
            // default.
            this.operationState = operationState;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the new value that is to be associated with this instance, returns null if no new value exists
        /// </summary>
        public object NewValue
        {
            get
            {
                return newValue;
            }

            // The setter stores any object without type checks, so a subclass that expects a
            // particular type must enforce it itself.
            set
            {
                newValue = value;
            }
        }

        /// <summary>
        /// Gets operation context
        /// </summary>
        public OperationContext OperationContext
        {
            get
            {
                // The context is readonly and fixed at construction; it may be null, since neither
                // constructor checks it.
                return operationContext;
            }
        }

        /// <summary>
        /// Gets or sets the state of the associated operation
        /// </summary>
        public OperationState OperationState
        {
            get
            {
                return operationState;
            }

            set
            {
                operationState = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of this feedback
        /// </summary>
        public FeedbackState State
        {
            get
            {
                return state;
            }

            // The state starts at the default FeedbackState value, because no constructor sets it.
            set
            {
                // Assigning the current state again returns early, so the field is written only
                // when the value actually changes.
                if (state == value)
                {
                    return;
                }

                state = value;
            }
        }
        #endregion
    }
}
