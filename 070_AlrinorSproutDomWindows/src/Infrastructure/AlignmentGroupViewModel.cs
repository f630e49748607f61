namespace Alrinor.Sprout.Dom.Windows.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;

    /// <summary>
    /// A group of alignment landmarks which can be assigned to a facility.
    /// </summary>
    [MetadataType(typeof(AlignmentGroupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class AlignmentGroupViewModel : GroupableViewModel, IAlignmentGroup
    {
        #region construction / destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignmentGroupViewModel"/> class.
        /// </summary>
        /// <param name="boxedObject">
        /// The <see cref="AlignmentGroup"/> object to wrap.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Occurs if the passed object is null.
        /// </exception>
        public AlignmentGroupViewModel(AlignmentGroup boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignmentGroupViewModel"/> class.
        /// </summary>
        protected AlignmentGroupViewModel()
        {
            alignments = new List<IAlignment>();
        }

        #endregion construction / destruction

        #region properties

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (object.Equals(value, name))
                    return;

                name = value;
                RaisePropertyChangedEvent("Name");
            }
        }

        /// <summary>
        /// Gets or sets the description of the group.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (object.Equals(value, description))
                    return;

                description = value;
                RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>
        /// Gets or sets the creation time of the group.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                return dateTime;
            }

            set
            {
                if (object.Equals(value, dateTime))
                    return;

                dateTime = value;
                RaisePropertyChangedEvent("DateTime");
            }
        }

        /// <summary>
        /// Gets the alignments which are part of the group.
        /// </summary>
        public List<IAlignment> Alignments
        {
            get
            {
                return alignments;
            }

            private set
            {
                if (object.Equals(value, alignments))
                    return;

                alignments = value;
                RaisePropertyChangedEvent("Alignments");
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Indicates whether the current object is equal to a specified object.
        /// </summary>
        /// <param name="other">The other alignment group.</param>
        /// <returns>
        /// <c>true</c> if this object and <paramref name="other"/> have the same value; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(IAlignmentGroup other)
        {
            return AlignmentGroupMetadata.AreEqual(this, other);
        }

        #endregion methods

        #region fields

        private string name;

        private string description;

        private DateTime dateTime;

        private List<IAlignment> alignments;

        #endregion fields
    }
}
