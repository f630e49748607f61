using System;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Common;
using log4net;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   This datacontract is used for the transfer of the upload result. 
    /// </summary>
    [DataContractAttribute(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class UploadResult : IEquatable<UploadResult>, IComparable, IComparable<UploadResult>, Alrinor.Common.IAssignable<UploadResult>
    {
        #region data

        private static ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion data

        #region constructors

        public UploadResult()
        {
        }

        /// <summary>
        /// filePostition is the position in the file where a resumed upload continues.
        /// </summary>
        public UploadResult(bool resumable, long filePostition, int lexMessageId)
        {
            Resumable = resumable;
            FilePosition = filePostition;
            LexMessageId = lexMessageId;
        }

        #endregion constructors

        #region public functions

        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as UploadResult);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return Resumable + ", " + LexMessageId;
        }

        #endregion public functions

        #region IComparable&lt;UploadResult&gt; functions

        /// <summary>
        ///   It is a good idea to implement GetHashCode() whenever you 
        ///   implement Equals(object).
        ///   For further comments, see Equals(object).
        /// 
        ///   Rules for GetHashCode():
        ///   a) it returns the same value for the same object state
        ///   b) it returns the shortest value that most discriminates 
        ///      inequality
        ///   c) GetHashCode() of mutable object depends on mutable a variable
        ///      (and thus the object state changes).
        /// </summary>
        /// <returns>
        ///   Integer that represents this object. It's the XOR of all
        ///   public properties of this object.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal results always hash alike.
            return Resumable.GetHashCode() ^ FilePosition.GetHashCode() ^ LexMessageId.GetHashCode();
        }

        public bool Equals(UploadResult other)
        {
            if (other == null)
            {
                return false;
            }

            return Resumable.Equals(other.Resumable) && FilePosition.Equals(other.FilePosition)
                && LexMessageId.Equals(other.LexMessageId);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as UploadResult);
        }

        /// <summary>
        /// False sorts before true; a null argument throws NullReferenceException.
        /// </summary>
        public int CompareTo(UploadResult other)
        {
            int result;

            result = Resumable.CompareTo(other.Resumable);
            if (0 != result)
            {
                return result;
            }

            result = FilePosition.CompareTo(other.FilePosition);
            if (0 != result)
            {
                return result;
            }

            return LexMessageId.CompareTo(other.LexMessageId);
        }

        #endregion IComparable&lt;UploadResult&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(UploadResult other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            FilePosition = other.FilePosition;
            LexMessageId = other.LexMessageId;
            Resumable = other.Resumable;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public bool Resumable { get; set; }

        [DataMember(Order = 1)] public long FilePosition { get; set; }

        [DataMember(Order = 2)] public int LexMessageId { get; set; }

        #endregion public properties
    }
}
