using NLog;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
#pragma warning disable 1591
namespace Alrinor.Sprout.Data.Pcl
{
    /// <summary>
    /// Represents a PCL exception.
    /// </summary>
    [SerializableAttribute()]
    internal sealed class PclException : Exception
    {
        private int code;
        private int line;
        private string func;
        private string file;
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public int ErrorCode
        {
            get
            {
                return code;
            }
        }
        /// <summary>
        /// Gets the line number.
        /// </summary>
        /// <value>
        /// The line number.
        /// </value>
        public int ErrorLine
        {
            get
            {
                return line;
            }
        }
        /// <summary>
        /// Gets the func name.
        /// </summary>
        /// <value>
        /// The func name.
        /// </value>
        public string Func
        {
            get
            {
                return func;
            }
        }
        /// <summary>
        /// Gets the file name.
        /// </summary>
        /// <value>
        /// The file name.
        /// </value>
        public string File
        {
            get
            {
                return file;
            }
        }
        ///<summary>
        ///Sets the System.Runtime.Serialization.SerializationInfo with information about the exception.
        ///</summary>
        ///
        ///<param name="info">
        ///The System.Runtime.Serialization.SerializationInfo that holds the serialized
        ///object data about the exception being thrown.
        ///</param>
        ///<param name="context">
        ///The System.Runtime.Serialization.StreamingContext that contains contextual information
        ///about the source or destination.
        ///</param>
        ///
        ///<exception cref="T:System.ArgumentNullException">
        ///The info parameter is a null reference (Nothing in Visual Basic).
        ///</exception>
        ///
        ///<exception cref="T:System.Security.Permissions.SecurityPermission">
        ///Access error during serialization or deserialization.
        ///</exception>
        ///
        ///<filterpriority>2</filterpriority>
        ///
        [System.Security.SecurityCritical]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public sealed override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call below still receives info, so a null info is left for the base class
            // to reject.
            if (info != null)
            {
                info.AddValue("code", code);
                info.AddValue("line", line);
                info.AddValue("func", func);
                info.AddValue("file", file);
            }
            // The extra fields are added before the base data. The deserializing constructor reads
            // them back by the same four names.
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized
        /// object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual information
        /// about the source or destination.</param>
        protected PclException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys must match those written in GetObjectData. A missing key makes GetValue
            // throw during deserialization.
            if (info != null)
            {
                code = (int)info.GetValue("code", typeof(int));
                line = (int)info.GetValue("line", typeof(int));
                func = (string)info.GetValue("func", typeof(string));
                file = (string)info.GetValue("file", typeof(string));
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclException"/> class.
        /// </summary>
        /// <param name="msg">The message.</param>
        internal PclException(string msg)
            : base(msg)
        {
            // Exceptions built from managed code carry no native location: code and line are 0,
            // and func and file are empty strings rather than null.
            this.code = 0;
            this.line = 0;
            this.func = string.Empty;
            this.file = string.Empty;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PclException"/> class.
        /// </summary>
        internal PclException()
        {
            this.code = 0;
            this.line = 0;
            this.func = string.Empty;
            this.file = string.Empty;
        }
    }
}
