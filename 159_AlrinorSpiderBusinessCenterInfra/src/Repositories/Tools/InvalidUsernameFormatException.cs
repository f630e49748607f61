/*
 * An exception that records why a username was rejected and the username itself, and that can be
 * turned into an SbcFaultException carrying that reason.
 */
using Alrinor.Spider.BusinessCenter.Core;
using System;
using System.Runtime.Serialization;

namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories.Tools
{
    [Serializable]
    public class InvalidUsernameFormatException : Exception
    {
        public InvalidUsernameReason Reason { get; }
        public string Username { get; }

        /// <summary>
        /// Each public constructor sets Reason and Username the same way and differs only in the
        /// message and inner exception it passes to the base Exception.
        /// </summary>
        public InvalidUsernameFormatException(InvalidUsernameReason reason, string username) : base()
        {
            this.Username = username;
            this.Reason = reason;
        }
        public InvalidUsernameFormatException(InvalidUsernameReason reason, string username, string message) : base(message)
        {
            this.Username = username;
            this.Reason = reason;
        }
        public InvalidUsernameFormatException(InvalidUsernameReason reason, string username, string message, Exception inner) : base(message, inner)
        {
            this.Username = username;
            this.Reason = reason;
        }
        protected InvalidUsernameFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Passes the reason's name, from Reason.ToString(), and the fixed text "InvalidUsername"
        /// to the SbcFaultException constructor. Username, Message and any inner exception are not
        /// passed on.
        /// </summary>
        public SbcFaultException ToFaultException()
        {
            return new SbcFaultException(Reason.ToString(), "InvalidUsername");
        }
    }
}
