using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Data
{
    /// <summary>
    /// Represents a data audit information.
    /// </summary>
    [SuppressMessage("Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "For serialization purposes")]
    [SuppressMessage("Usage", "CA2240:ImplementISerializableCorrectly", Justification = "For serialization purposes")]
    [Serializable]
    public sealed class DataAuditInfo
    {
        /// <summary>
        /// The short member names "desc" and "lev" form the serialized contract. Renaming them
        /// breaks existing data.
        /// </summary>
        [DataMember(Name = "desc")]
        private string description;
        [DataMember(Name = "lev")]
        private DataAuditInfoLevel level;

        /// <summary> 
        /// Initializes a new instance of the <see cref="DataAuditInfo"/> class. 
        /// </summary>
        public DataAuditInfo(string description, DataAuditInfoLevel level)
        {
            // Null and empty descriptions are both rejected here, but the Description setter
            // accepts either.
            if (string.IsNullOrEmpty(description)) throw new ArgumentNullException(nameof(description));

            this.description = description;
            this.level = level;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public DataAuditInfoLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }
    }
}
