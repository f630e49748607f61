namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;
    
    /// <summary>
    /// PUBLIC CLASS STakeoutParameter implements the base class for Stakeout parameter types.
    /// </summary>
    /// 
    /// <remarks>
    /// This class uses equality based on value equality. To get a reference equality, see <see cref="DomainObject.AreSameObject"/>.
    /// </remarks>
    [Serializable]
    [MetadataTypeAttribute(typeof(StakeoutParameterMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public abstract class StakeoutParameter : DomainObject, IStakeoutParameter, IEquatable<IStakeoutParameter>, IEquatable<StakeoutParameter>
    {
        private static readonly EqualsBuilder<StakeoutParameter> EqualsBuilder =
            new EqualsBuilder<StakeoutParameter>()
                .Compile();
        
        private static readonly HashCodeBuilder<StakeoutParameter> HashCodeBuilder =
            new HashCodeBuilder<StakeoutParameter>()
                .Compile();
    
        #region Constructors
        /// <summary>
        /// PROTECTED STakeoutParameter empty CONSTRUCTOR
        /// </summary>
        protected StakeoutParameter()
            : base()
        {
        }
        
        /// <summary>
        /// PROTECTED STakeoutParameter copy CONSTRUCTOR
        /// </summary>
        protected StakeoutParameter(StakeoutParameter other)
        {
            CloneFrom(other);
        }
        #endregion Constructors

        #region Public Properties

        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// PUBLIC METHOD Equals compares for value equality.
        /// </summary>
        public bool Equals(StakeoutParameter other)
        {
            return other != null && other.GetType() == GetType() && EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Indicates whether the object is equal to another.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as StakeoutParameter);
        }
        
        /// <summary>
        /// PUBLIC METHOD Equals compares for value equality.
        /// </summary>
        public bool Equals(IStakeoutParameter other)
        {
            return StakeoutParameterMetadata.AreEqual(this, other);
        }
    
        /// <summary>
        /// Hashcode method.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }
        
        #endregion Public Methods

        #region Protected Methods
        #endregion Protected Methods
        
        #region Change Notifications
        #endregion Change Notifications
    }
}
