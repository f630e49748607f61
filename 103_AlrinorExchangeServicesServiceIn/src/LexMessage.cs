/*
 * Carries a message over the wire: its text, sender, recipients, attached files and three
 * timestamps, serialized in explicit member order 0 to 10. Equals compares every serialized
 * member, while CompareTo orders by the scalar members first and then hands the recipient and file
 * arrays to ArrayHelper. Assign copies another message's state into this one. UnpackedLength and
 * GetFiles are computed from the Files array on each call. Every DateTime setter runs the value
 * through ToUniversalTime, so stored timestamps are compared as UTC in Equals and CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Alrinor.Common;

namespace Alrinor.Exchange.Services.ServiceInterface
{
    [Serializable]
    [DataContract(Namespace = "http://Alrinor.Exchange.Services/V1")]
    public class LexMessage : IEquatable<LexMessage>, IComparable, IComparable<LexMessage>, Alrinor.Common.IAssignable<LexMessage>
    {
        #region constructors

        /// <summary>
        /// Text and Name start empty rather than null because Equals and CompareTo call methods on
        /// them directly. Recipients and Files stay null, and the three dates keep their default
        /// value.
        /// </summary>
        public LexMessage()
        {
            Text = String.Empty;
            Name = String.Empty;
            Type = Guid.Empty;
            PackedLength = 0;

            SenderId = -1;
            Id = -1;
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Carries no DataMember, so the sum is not serialized and is recomputed on each read.
        /// </summary>
        public long UnpackedLength
        {
            get
            {
                // A null Files array yields 0 instead of throwing.
                if (null == Files)
                {
                    return 0;
                }

                long length = 0;
                foreach (LexFile f in Files)
                {
                    // Null entries are skipped. For example, files of 100 and 250 bytes plus a
                    // null entry give 350.
                    if (null != f)
                    {
                        length += f.Length;
                    }
                }
                return length;
            }
        }

        #endregion properties

        #region public functions

        /// <summary>
        /// Returns a new list on each call, so callers may change it without touching Files.
        /// </summary>
        public List<string> GetFiles()
        {
            var fileNames = new List<string>();
            if (null == Files)
            {
                return fileNames;
            }

            foreach (LexFile file in Files)
            {
                // Ensures exactly one leading backslash: "a.txt" becomes "\a.txt", while "\b.txt"
                // is added unchanged.
                if (!file.Name.StartsWith("\\"))
                {
                    fileNames.Add("\\" + file.Name);
                }
                else
                {
                    fileNames.Add(file.Name);
                }
            }

            return fileNames;
        }

        /// <summary>
        ///   When overriding GetHashCode(), be sure to override!=, 
        ///   ==, and Equals(type x) as well.
        /// </summary>
        /// <returns>True if both are equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as LexMessage);
        }

        /// <summary>
        ///   When overriding ToString(), don't throw exceptions.
        /// </summary>
        /// <returns>String representing this object.</returns>
        public override string ToString()
        {
            // Concatenating GetType() uses the type's full name, giving something like
            // "Alrinor.Exchange.Services.ServiceInterface.LexMessage, 5".
            return GetType() + ", " + Id;
        }

        #endregion public functions

        #region IComparable&lt;LexMessage&gt; functions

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
            // Only Id feeds the hash. Equals requires equal Ids, so equal messages always hash
            // alike. Changing Id on a message stored in a hash-based collection makes it
            // unfindable there.
            return Id.GetHashCode();
        }

        public bool Equals(LexMessage other)
        {
            if (other == null)
            {
                return false;
            }

            // The cheap scalar tests come first, and && stops at the first mismatch, so the array
            // helpers run only when every scalar matches. Recipients and Files go through
            // different ArrayHelper methods.
            return Id.Equals(other.Id) 
                && Text.Equals(other.Text)
                && SenderId.Equals(other.SenderId)
                && UploadFinished.Equals(other.UploadFinished)
                && ExpirationDate.Equals(other.ExpirationDate)
                && ModificationDate.Equals(other.ModificationDate)
                && Name.Equals(other.Name) 
                && Type.Equals(other.Type) 
                && PackedLength.Equals(other.PackedLength)
                && ArrayHelper.IsEqualNative(Recipients, other.Recipients)
                && ArrayHelper.IsEqual(Files, other.Files);
        }

        // Implement IComparable CompareTo method.
        public int CompareTo(object obj)
        {
            // The as cast turns a non-LexMessage argument into null, which the typed overload
            // rejects with an exception.
            return CompareTo(obj as LexMessage);
        }

        public int CompareTo(LexMessage other)
        {
            if (other == null)
            {
                throw new NullReferenceException("Parameter to compare is null.");
            }

            int result;

            // Id decides the order on its own when it differs: Ids 3 and 7 order as 3 before 7
            // whatever the other fields hold. Ties fall through to the remaining fields in this
            // order: Text, UploadFinished, ExpirationDate, ModificationDate, Name, Type, SenderId,
            // PackedLength, Recipients, Files.
            result = Id.CompareTo(other.Id);
            if (0 != result)
            {
                return result;
            }

            result = Text.CompareTo(other.Text);
            if (0 != result)
            {
                return result;
            }

            result = UploadFinished.CompareTo(other.UploadFinished);
            if (0 != result)
            {
                return result;
            }

            result = ExpirationDate.CompareTo(other.ExpirationDate);
            if (0 != result)
            {
                return result;
            }

            result = ModificationDate.CompareTo(other.ModificationDate);
            if (0 != result)
            {
                return result;
            }

            result = Name.CompareTo(other.Name);
            if (0 != result)
            {
                return result;
            }

            result = Type.CompareTo(other.Type);
            if (0 != result)
            {
                return result;
            }

            result = SenderId.CompareTo(other.SenderId);
            if (0 != result)
            {
                return result;
            }

            result = PackedLength.CompareTo(other.PackedLength);
            if (0 != result)
            {
                return result;
            }

            result = ArrayHelper.CompareTo(Recipients, other.Recipients);
            if (0 != result)
            {
                return result;
            }

            return ArrayHelper.CompareTo(Files, other.Files);
        }

        #endregion IComparable&lt;LexMessage&gt; functions

        #region IPicklist functions

        /// <summary>
        ///   Copies all properties from the given item to itself.
        /// </summary>
        /// <param name="other">Item to copy properties from</param>
        /// <returns>true at success</returns>
        public bool Assign(LexMessage other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true; // No deep copy
            }

            // The scalars go through the property setters, so the dates pass through
            // ToUniversalTime again. This leaves values that are already UTC unchanged.
            Id = other.Id;
            Text = other.Text;
            UploadFinished = other.UploadFinished;
            ExpirationDate = other.ExpirationDate;
            ModificationDate = other.ModificationDate;
            Name = other.Name;
            Type = other.Type;
            PackedLength = other.PackedLength;
            SenderId = other.SenderId;

            // The arrays are handed to ArrayHelper by ref on the backing fields, because C# cannot
            // pass a property by ref.
            ArrayHelper.AssignNative(ref m_Recipients, other.Recipients);
            ArrayHelper.Assign(ref m_files, other.Files);

            return true;
        }

        #endregion IPicklist functions

        #region public properties

        [DataMember(Order = 0)] public int Id { get; set; }

        [DataMember(Order = 1)] public string Text { get; set; }

        [DataMember(Order = 2)] public int SenderId { get; set; }

        /// <summary>
        /// Backing field rather than an auto-property so that Assign can pass it by ref.
        /// </summary>
        private LexRecipient[] m_Recipients;

        [DataMember(Order = 3)]
        public LexRecipient[] Recipients
        {
            get { return m_Recipients; }
            set { m_Recipients = value; }
        }

        private DateTime m_uploadFinished;

        [DataMember(Order = 4)]
        public DateTime UploadFinished
        {
            get { return m_uploadFinished; }
            // A local-kind value is shifted by the local UTC offset, so reading the property may
            // show a different clock time than was written.
            set { m_uploadFinished = value.ToUniversalTime(); }
        }

        [DataMember(Order = 5)] public string Name { get; set; }

        [DataMember(Order = 6)] public Guid Type { get; set; }

        [DataMember(Order = 7)] public long PackedLength { get; set; }

        /// <summary>
        /// Backing field rather than an auto-property so that Assign can pass it by ref.
        /// </summary>
        private LexFile[] m_files;

        [DataMember(Order = 8)]
        public LexFile[] Files
        {
            get { return m_files; }
            set { m_files = value; }
        }

        private DateTime m_expirationDate;

        [DataMember(Order = 9)]
        public DateTime ExpirationDate
        {
            get { return m_expirationDate; }
            set { m_expirationDate = value.ToUniversalTime(); }
        }

        private DateTime m_modificationDate;

        [DataMember(Order = 10)]
        public DateTime ModificationDate
        {
            get { return m_modificationDate; }
            set { m_modificationDate = value.ToUniversalTime(); }
        }

        #endregion public properties
    }
}
