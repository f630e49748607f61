using System;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom {
  [Serializable]
  [MetadataType(typeof(GroupableMetadata))]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public abstract class Groupable : Entity, IGroupable, IEquatable<Groupable> {
    #region Attributes
    [DataMember(Name = "DS")]
    private IDataSource dataSource;
    #endregion Attributes

    #region Constructors
    /// <summary>
    /// Protected constructor.
    /// </summary>
    protected Groupable() {
    }

    /// <summary>
    /// Protected copy constructor. 
    /// </summary>
    protected Groupable(Groupable other) {
      CloneFrom(other);
    }

    /// <summary>
    /// Copy constructor from any groupable: a Groupable is copied in full, another keeps its
    /// data source.
    /// </summary>
    protected Groupable(IGroupable other) {
      if (other is Groupable groupable) {
        CloneFrom(groupable);
      } else if (other != null) {
        dataSource = other.DataSource;
      }
    }
    #endregion Constructors

    #region Properties
    /// <summary>
    /// IDataSource
    /// </summary>
    public IDataSource DataSource { get { return dataSource; } set { ThrowIfReadOnly(); dataSource = value; } }
    #endregion Properties

    #region Equals
    /// <summary>
    /// Typesafe implementation of <see cref="object.Equals(object)" />.
    /// Two domain objects are equal, if all paths are valid and all their paths are equal.
    /// The definition of path equality is implemented in this.EqualsPath(other, path).
    /// </summary>
    /// <returns>
    /// <c>true</c>, if all paths are valid and path equality holds for all paths.
    /// Otherwise <c>false</c>.
    /// </returns>
    public Boolean Equals(Groupable other) {
      if (!base.Equals(other)) return false;
      return Groupable.EqualsBuilder.AreEqual(this, other);
    }

    /// <summary>
    /// Implementation of <see cref="GetType().Equals(object)" />.
    /// Two domain objects are equal if <see cref="GetType().Equals(IDomainObject)" /> holds.
    /// </summary>
    public override Boolean Equals(object obj) {
      return Equals(obj as Groupable);
    }
    #endregion Equals

    #region GetHashCode
    /// <summary>
    /// Implementation of <see cref="GetType().GetHashCode()" />.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer hash code.
    /// </returns>
    public override int GetHashCode() {
      return Groupable.HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
    }
    #endregion GetHashCode

    /// <summary>
    /// Typesafe implementation of <see cref="object.Equals(object)" />.
    /// Two domain objects are equal, if all paths are valid and all their paths are equal.
    /// The definition of path equality is implemented in GroupableMetadata.AreEqual(this, other).
    /// </summary>
    public Boolean Equals(IGroupable other) {
      return GroupableMetadata.AreEqual(this, other);
    }
    #region Equals paths
    private static EqualsBuilder<Groupable> EqualsBuilder = new EqualsBuilder<Groupable>();

    private static HashCodeBuilder<Groupable> HashCodeBuilder = new HashCodeBuilder<Groupable>();
    #endregion Equals paths
  }
}
