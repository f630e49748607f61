using System;
using System.Runtime.Serialization;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   A recipient of a message, includes the download time.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class LexRecipient : IEquatable<LexRecipient>, IComparable, IComparable<LexRecipient>, Alrinor.Common.IAssignable<LexRecipient>
    {
        #region constructors

        /// <summary>
        /// The earliest UTC time marks a recipient who has not downloaded yet; HasDoneDownload
        /// tests for exactly this value.
        /// </summary>
        public LexRecipient()
        {
            Id = -1;
            TimeOfDownload = DateTime.MinValue.ToUniversalTime();
        }

        public LexRecipient(int id)
            : this()
        {
            Id = id;
        }

        #endregion constructors

        /// <summary>
        /// True once TimeOfDownload holds any value other than the earliest UTC time, which the
        /// default constructor sets.
        /// </summary>
        public bool HasDoneDownload()
        {
            return false == TimeOfDownload.Equals(DateTime.MinValue.ToUniversalTime());
        }

        #region public functions

        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as LexRecipient);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            return Id.ToString();
        }

        #endregion public functions

        #region IComparable&lt;LexRecipient&gt; functions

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
        ///   Integer that represents this object.
        /// </returns>
        public override int GetHashCode()
        {
            // Only Id is hashed, so two entries for the same recipient with different download
            // times share a hash but are not Equal.
            return Id.GetHashCode();
        }

        public bool Equals(LexRecipient other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality needs both the same Id and the same download time.
            return Id.Equals(other.Id) && TimeOfDownload.Equals(other.TimeOfDownload);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as LexRecipient);
        }

        /// <summary>
        /// Sorted by Id, then by download time; a null argument throws.
        /// </summary>
        public int CompareTo(LexRecipient other)
        {
            if (other == null)
            {
                throw new NullReferenceException("Parameter to compare is null.");
            }

            int result;

            result = Id.CompareTo(other.Id);
            if (0 != result)
            {
                return result;
            }

            return TimeOfDownload.CompareTo(other.TimeOfDownload);
        }

        #endregion IComparable&lt;LexRecipient&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(LexRecipient other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            Id = other.Id;
            TimeOfDownload = other.TimeOfDownload;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public int Id { get; set; }

        private DateTime m_dateTime;

        [DataMember(Order = 1)]
        public DateTime TimeOfDownload
        {
            get { return m_dateTime; }
            set { m_dateTime = value.ToUniversalTime(); }
        }

        #endregion public properties
    }
}
