namespace Alrinor.Sprout.Workspace.Project
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    ///     The exception that is thrown when no active project is available or required.
    /// </summary>
    [Serializable]
    public class ActiveProjectRequiredException : InvalidOperationException
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class with the default message.
        /// </summary>
        public ActiveProjectRequiredException()
            : base(Properties.Resources.ActiveProjectRequiredException_Active_project_required)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class with a specified error
        ///     message.
        /// </summary>
        /// <param name="message">A <see cref="String"/> that describes the error.</param>
        public ActiveProjectRequiredException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class with a specified error
        ///     message and an inner exception.
        /// </summary>
        /// <param name="message">A <see cref="String"/> that describes the error.</param>
        /// <param name="inner">
        ///     An <see cref="Exception"/> that is the cause of this exception or a <text>null</text> reference (<text>Nothing</text>
        ///     in Visual Basic) if no inner exception is specified.
        /// </param>
        public ActiveProjectRequiredException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiveProjectRequiredException"/> class with serialized data.
        /// </summary>
        protected ActiveProjectRequiredException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
