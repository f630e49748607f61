using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [MetadataType(typeof(CrossSectionConstructionPointMetadata))]
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class CrossSectionConstructionPoint : DomainObject, ICrossSectionConstructionPoint, IMetadataProvider, IEquatable<ICrossSectionConstructionPoint>, IEquatable<CrossSectionConstructionPoint>
    {
        [DataMember(Name = "n")]
        private string name;

        [DataMember(Name = "d")]
        private string description;

        [DataMember(Name = "p")]
        private Vector2D position;

        [DataMember(Name = "s")]
        private double slope;

        [DataMember(Name = "cs")]
        private double cutSlope;

        [DataMember(Name = "fs")]
        private double fillSlope;
        private static EqualsBuilder<CrossSectionConstructionPoint> EqualsBuilder;

        private static HashCodeBuilder<CrossSectionConstructionPoint> HashCodeBuilder;

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public CrossSectionConstructionPoint()
        {
            position = Vector2D.NaN;
            slope = double.NaN;
            cutSlope = double.NaN;
            fillSlope = double.NaN;
        }

        /// <summary>
        /// Имя типа закрепленной конструктивной точки.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.ThrowIfReadOnly();
                name = value;
            }
        }

        /// <summary>
        /// Описание.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                ThrowIfReadOnly();
                description = value;
            }
        }

        /// <summary>
        /// Начало конструктивного элемента.
        /// </summary>
        public Vector2D Position
        {
            get
            {
                return position;
            }
            set
            {
                ThrowIfReadOnly();
                position = value;
            }
        }

        /// <summary>
        /// Уклон.
        /// </summary>
        public double Slope
        {
            get
            {
                return slope;
            }
            set
            {
                ThrowIfReadOnly();
                slope = value;
            }
        }

        /// <summary>
        /// Уклон откоса (выемка).
        /// </summary>
        public double CutSlope
        {
            get
            {
                return cutSlope;
            }
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                cutSlope = value;
            }
        }

        /// <summary>
        /// Уклон откоса (насыпь).
        /// </summary>
        public double FillSlope
        {
            get
            {
                return fillSlope;
            }
            set
            {
                ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                fillSlope = value;
            }
        }

        /// <summary>
        /// Возвращает значение, определяющие, равны ли два объекта.
        /// </summary>
        public bool Equals(CrossSectionConstructionPoint other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (other.GetType() != GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance;
        ///   otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as CrossSectionConstructionPoint);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ICrossSectionConstructionPoint"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        ///   <c>true</c> if the specified other is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ICrossSectionConstructionPoint other)
        {
            return CrossSectionConstructionPointMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Возвращает неизменяемую версию объекта.
        /// </summary>
        /// <seealso cref="T:CrossSectionConstructionPoint"/>
        public CrossSectionConstructionPoint AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Возвращает константную версию объекта.
        /// </summary>
        /// <seealso cref="T:CrossSectionConstructionPoint"/>
        public CrossSectionConstructionPoint AsConstant()
        {
            MakeConstant();
            return this;
        }

        public CrossSectionConstructionPoint(CrossSectionConstructionPoint other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Создаёт доступный для записи двойник объекта.
        /// </summary>
        /// <seealso cref="T:CrossSectionConstructionPoint"/>
        public CrossSectionConstructionPoint CreateWritableClone()
        {
            return new CrossSectionConstructionPoint(this);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        static CrossSectionConstructionPoint()
        {
            EqualsBuilder = new EqualsBuilder<CrossSectionConstructionPoint>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.Position)
                .Include(x => x.Slope)
                .Include(x => x.CutSlope)
                .Include(x => x.FillSlope)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<CrossSectionConstructionPoint>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.Position)
                .Include(x => x.Slope)
                .Include(x => x.CutSlope)
                .Include(x => x.FillSlope)
                .Compile();
        }
    }
}
