using System;
using System.Runtime.Serialization;
using Alrinor.Common;
using log4net;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    /// <summary>
    ///   Represents a result for a GetInboxForUser call
    /// </summary>
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class InboxResult : IEquatable<InboxResult>, IComparable, IComparable<InboxResult>, Alrinor.Common.IAssignable<InboxResult>
    {
        #region constructors

        /// <summary>
        /// Messages is left null here; ToString, GetHashCode and Equals accept a null Messages.
        /// </summary>
        public InboxResult()
        {
            LatestStatusChangeTicks = String.Empty;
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
            return Equals(obj as InboxResult);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            // The array's ToString gives only its type name, not the messages it holds.
            return (Messages == null ? String.Empty : Messages.ToString()) + LatestStatusChangeTicks;
        }

        #endregion public functions

        #region IComparable&lt;InboxResult&gt; functions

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
            return (Messages == null ? 0 : Messages.GetHashCode()) ^ LatestStatusChangeTicks.GetHashCode();
        }

        public bool Equals(InboxResult other)
        {
            if (other == null)
            {
                return false;
            }

            // Messages is compared by reference through the array's Equals, so two results holding
            // equal messages in separate arrays are not Equal.
            return LatestStatusChangeTicks.Equals(other.LatestStatusChangeTicks) 
                && HasNewMessages.Equals(other.HasNewMessages) 
                && object.Equals(Messages, other.Messages);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            return CompareTo(obj as InboxResult);
        }

        /// <summary>
        /// A null argument throws NullReferenceException when the ticks are read, unlike the other
        /// contracts that throw with a message.
        /// </summary>
        public int CompareTo(InboxResult other)
        {
            int result;

            result = LatestStatusChangeTicks.CompareTo(other.LatestStatusChangeTicks);
            if (0 != result)
            {
                return result;
            }

            result = HasNewMessages.CompareTo(other.HasNewMessages);
            if (0 != result)
            {
                return result;
            }

            return ArrayHelper.CompareTo(Messages, other.Messages);
        }

        #endregion IComparable&lt;InboxResult&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(InboxResult other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            LatestStatusChangeTicks = other.LatestStatusChangeTicks;
            // The array is shared, not copied, so later changes to its elements show in both
            // results.
            Messages = other.Messages;
            HasNewMessages = other.HasNewMessages;

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public string LatestStatusChangeTicks { get; set; }

        [DataMember(Order = 1)] public LexMessage[] Messages { get; set; }

        [DataMember(Order = 2)] public bool HasNewMessages { get; set; }

        #endregion public properties
    }
}
