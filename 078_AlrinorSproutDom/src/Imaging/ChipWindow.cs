namespace Alrinor.Sprout.Dom.Imaging
{
    using System;
    using System.CodeDom.Compiler;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Media;
    using Measures = Alrinor.Sprout.Model.Measures;

    /// <summary>
    /// A class for generic ChipWindow implementation.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(ChipWindowMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ChipWindow : DomainObject, IChipWindow, IMetadataProvider, IEquatable<IChipWindow>, IEquatable<ChipWindow>
    {
        #region Comparers
        private static EqualsBuilder<ChipWindow> EqualsBuilder =
            new EqualsBuilder<ChipWindow>()
                .Include(b => b.Position)
                .Include(b => b.Width)
                .Include(b => b.Height)
                .Compile();

        private static HashCodeBuilder<ChipWindow> HashCodeBuilder =
            new HashCodeBuilder<ChipWindow>()
                .Include(b => b.Position)
                .Include(b => b.Width)
                .Include(b => b.Height)
                .Compile();
        #endregion Comparers

        #region Fields
        [DataMember(Name = "p")]
        private Vector2D position;

        [DataMember(Name = "w")]
        private double width;

        [DataMember(Name = "h")]
        private double height;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Create a new instance.
        /// </summary>
        public ChipWindow()
        {
        }

        /// <summary>
        /// Create a new instance from existing instance.
        /// </summary>
        public ChipWindow(ChipWindow other)
        {
            CloneFrom(other);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The position of the top-left corner of the construction window.
        /// </summary>
        public Vector2D Position
        {
            get { return this.position; }
            set
            {
                ThrowIfReadOnly();
                this.position = value;
            }
        }

        /// <summary>
        /// The width of the construction window.
        /// </summary>
        public double Width
        {
            get { return this.width; }
            set
            {
                ThrowIfReadOnly();
                this.width = value;
            }
        }
        /// <summary>
        /// The height of the construction window.
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set
            {
                ThrowIfReadOnly();
                this.height = value;
            }
        }
        #endregion Properties

        #region Equals and related helper
        /// <summary>
        /// Check whether this instance is deep equal to another one.
        /// </summary>
        public bool Equals(ChipWindow other)
        {
            if ((object)other == null || !other.GetType().Equals(this.GetType()))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Gets a value indicating whether this object is equal to other object, or not.
        /// </summary>
        /// <param name="obj">another object to compare to.</param>
        /// <returns>True if equals, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ChipWindow);
        }

        /// <summary>
        /// Check whether this instance is deep equal to another one.
        /// </summary>
        public bool Equals(IChipWindow other)
        {
            return ChipWindowMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Get the hash code of the ChipWindow.
        /// </summary>
        /// <remarks>
        /// Requires <see cref="Equals(ChipWindow)"/> to be properly implemented to uphold the hash contract.
        /// </remarks><returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        #endregion Equals and related helper

        #region ReadOnly / Constant
        /// <summary>
        /// Return instance in read only state, calls <see cref="DomainObject.MakeReadOnly"/>.
        /// </summary>
        /// <returns>instance in read only state.</returns>
        public ChipWindow AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Return instance in read only and constant state, calls <see cref="DomainObject.MakeConstant"/>.
        /// </summary>
        /// <returns>instance in read only and constant state.</returns>
        public ChipWindow AsConstant()
        {
            MakeConstant();
            return this;
        }

        /// <summary>
        /// need to return type <see cref="ChipWindow"/> instead of <see cref="IChipWindow"/>, since we are in the type
        /// (clone is not generated in an interface).
        /// </summary>
        /// <returns>write able clone</returns>
        /// <remarks>It is perfectly safe to store this instance, clients cannot modify this instance e.g. you can store this instance in another property</remarks>
        public ChipWindow CreateWritableClone()
        {
            return new ChipWindow(this);
        }
        #endregion
    }
}
