/*
 * Holds the parts that define a coordinate transformation set as a serializable entity: name,
 * kind, flags, ellipsoid, projection, datum, projected and local transformations, CSCS and geoid
 * models, target datum and residual distribution. Every property setter calls ThrowIfReadOnly
 * before storing, so once AsReadOnly or AsConstant has run, changes go through
 * CreateWritableClone, which builds a copy through the copy constructor and CloneFrom. IsValid
 * first checks each non-null owner against ValidOwnerTypes and then defers to
 * DomainObject.IsEntityValid. Equality and hashing come from static compiled builders over the
 * same eleven properties, combined with the Groupable base results; TransformationSetFlags and
 * Owners are not among them.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems
{
    [global::System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [global::System.Serializable]
    [MetadataTypeAttribute(typeof(TransformationSetMetadata))]
    public sealed partial class TransformationSet : Groupable, ITransformationSet, IEquatable<ITransformationSet>, IEquatable<TransformationSet>
    {
#pragma warning disable RCS1044 // Remove unnecessary qualifier.
        /// <summary>
        /// Owner types accepted by IsValid; matching uses IsInstanceOfType, so any owner
        /// implementing ICoordinateSystem passes, not only an exact type.
        /// </summary>
        internal static readonly HashSet<Type> ValidOwnerTypes = new HashSet<Type>() {
            typeof(ICoordinateSystem),
        };
#pragma warning restore RCS1044 // Remove unnecessary qualifier.

        public override bool IsValid
        {
            get
            {
                // The owner check runs only when HasOwners reports owners; otherwise validity
                // rests on entity validation alone.
                if (this.HasOwners())
                {
                    // An owner fails when it is an instance of none of the listed types; nulls are
                    // dropped first by WhereNotNull. For example, one non-coordinate-system owner
                    // among several valid ones makes IsValid false before entity validation runs.
                    if (owners.WhereNotNull().Any(owner => ValidOwnerTypes.Any(item => item.IsInstanceOfType((object)owner)) == false))
                    {
                        return false;
                    }
                }
                return DomainObject.IsEntityValid(this);
            }
        }

        /// <summary>
        /// The DataMember name is the serialized key, so renaming it would stop existing serialized
        /// data from mapping onto this field.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "n")]
        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The read-only check comes first, so a locked instance throws even for an invalid
                // value; null is then rejected before emptiness is tested.
                ThrowIfReadOnly();
                NotNullConstraint.ThrowIfNotSatisfied(value);
                NotEmptyConstraint.ThrowIfNotSatisfied(value);
                name = value;
            }
        }
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "csk")]
        private TransformationSetKind transformationSetKind;

        public TransformationSetKind TransformationSetKind
        {
            get
            {
                return transformationSetKind;
            }
            set
            {
                // No constraint applies here; any enum value, including undefined ones, is stored
                // once the read-only check passes.
                ThrowIfReadOnly();
                transformationSetKind = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "csf")]
        private TransformationSetFlags transformationSetFlags;

        public TransformationSetFlags TransformationSetFlags
        {
            get
            {
                return transformationSetFlags;
            }
            set
            {
                ThrowIfReadOnly();
                transformationSetFlags = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "e")]
        private IEllipsoid ellipsoid;

        public IEllipsoid Ellipsoid
        {
            get
            {
                return ellipsoid;
            }
            set
            {
                // A null ellipsoid is accepted; this setter and the other reference-typed ones
                // below check nothing but the read-only state.
                ThrowIfReadOnly();
                ellipsoid = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "p")]
        private IProjection projection;

        public IProjection Projection
        {
            get
            {
                return projection;
            }
            set
            {
                ThrowIfReadOnly();
                projection = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "dt")]
        private ITransformation datumTransformation;

        public ITransformation DatumTransformation
        {
            get
            {
                return datumTransformation;
            }
            set
            {
                ThrowIfReadOnly();
                datumTransformation = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "pt")]
        private ITransformation projectedTransformation;

        public ITransformation ProjectedTransformation
        {
            get
            {
                return projectedTransformation;
            }
            set
            {
                ThrowIfReadOnly();
                projectedTransformation = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "lt")]
        private ITransformation localTransformation;

        public ITransformation LocalTransformation
        {
            get
            {
                return localTransformation;
            }
            set
            {
                ThrowIfReadOnly();
                localTransformation = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "cm")]
        private ICscsModel cscsModel;

        public ICscsModel CscsModel
        {
            get
            {
                return cscsModel;
            }
            set
            {
                ThrowIfReadOnly();
                cscsModel = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "gm")]
        private IGeoidModel geoidModel;

        public IGeoidModel GeoidModel
        {
            get
            {
                return geoidModel;
            }
            set
            {
                ThrowIfReadOnly();
                geoidModel = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "td")]
        private GeodeticDatumKind targetDatum;

        public GeodeticDatumKind TargetDatum
        {
            get
            {
                return targetDatum;
            }
            set
            {
                ThrowIfReadOnly();
                targetDatum = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "rdk")]
        private ResidualDistributionKind residualDistributionKind;

        public ResidualDistributionKind ResidualDistributionKind
        {
            get
            {
                return residualDistributionKind;
            }
            set
            {
                ThrowIfReadOnly();
                residualDistributionKind = value;
            }
        }
        /// <summary>
        /// Owners are serialized under "O" with the other data members and are checked by IsValid,
        /// but they take no part in Equals or GetHashCode.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "O")]
        private List<IEntity> owners;

        /// <summary>
        /// No setter is exposed; callers add or remove owners on the returned list itself, which
        /// does not pass through ThrowIfReadOnly.
        /// </summary>
        public List<IEntity> Owners
        {
            get
            {
                return owners;
            }
        }

        public TransformationSet()
        {
            // Starts with an empty owner list so the getter and IsValid have a list to work on.
            owners = new List<IEntity>();
        }


        /// <summary>
        /// Built and compiled once per type and shared by all instances; the member list must stay
        /// in step with the HashCodeBuilder below so equal objects hash alike.
        /// </summary>
        private static EqualsBuilder<TransformationSet> EqualsBuilder = new EqualsBuilder<TransformationSet>()
            .Include(item => item.Name)
            .Include(item => item.TransformationSetKind)
            .Include(item => item.Ellipsoid)
            .Include(item => item.Projection)
            .Include(item => item.DatumTransformation)
            .Include(item => item.ProjectedTransformation)
            .Include(item => item.LocalTransformation)
            .Include(item => item.CscsModel)
            .Include(item => item.GeoidModel)
            .Include(item => item.TargetDatum)
            .Include(item => item.ResidualDistributionKind).Compile();

        /// <summary>
        /// Same eleven properties as the equality builder, in the same order.
        /// </summary>
        private static HashCodeBuilder<TransformationSet> HashCodeBuilder = new HashCodeBuilder<TransformationSet>()
            .Include(item => item.Name)
            .Include(item => item.TransformationSetKind)
            .Include(item => item.Ellipsoid)
            .Include(item => item.Projection)
            .Include(item => item.DatumTransformation)
            .Include(item => item.ProjectedTransformation)
            .Include(item => item.LocalTransformation)
            .Include(item => item.CscsModel)
            .Include(item => item.GeoidModel)
            .Include(item => item.TargetDatum)
            .Include(item => item.ResidualDistributionKind).Compile();
        /// <summary>
        /// The Groupable base comparison runs first, so two sets with identical properties but
        /// differing group data are unequal.
        /// </summary>
        public bool Equals(TransformationSet other)
        {
            if (!base.Equals((Groupable)other))
            {
                return false;
            }
            return EqualsBuilder.AreEqual(this, other);
        }
        /// <summary>
        /// Any object that is not a TransformationSet becomes null through the cast and is handed
        /// to the typed overload.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return Equals(obj as TransformationSet);
        }
        /// <summary>
        /// Comparison against the interface goes through TransformationSetMetadata rather than the
        /// builders, so it also covers implementations other than this class.
        /// </summary>
        public bool Equals(ITransformationSet other)
        {
            return TransformationSetMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            // The base hash seeds the property hash, mirroring Equals, which also combines base
            // and property comparison.
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        /// <summary>
        /// Locks this same instance and returns it for chaining; no copy is made, so every holder
        /// of the reference sees the lock.
        /// </summary>
        public TransformationSet AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }
        public TransformationSet AsConstant()
        {
            // Like AsReadOnly, applies MakeConstant to this instance in place.
            MakeConstant();
            return this;
        }
        /// <summary>
        /// Chaining to the default constructor gives the copy its own owner list before CloneFrom
        /// copies the other instance's state.
        /// </summary>
        public TransformationSet(TransformationSet other)
            : this()
        {
            this.CloneFrom(other);
        }

        public TransformationSet CreateWritableClone()
        {
            // Gives a writable copy even when this instance is read-only or constant, since the
            // new object is created unlocked before being filled.
            return new TransformationSet(this);
        }
    }
}
