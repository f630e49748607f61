namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Meshing Persistence Setting.
    /// </summary>
    [MetadataType(typeof(MeshingSettingsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public partial class MeshingSettings : PersistenceSettings, IMeshingSettings, IMetadataProvider, IEquatable<IMeshingSettings>, IEquatable<MeshingSettings>
    {
        [DataMember(Name = "mintr")]
        private double minTriangleSize;

        [DataMember(Name = "maxtr")]
        private double maxTriangleSize;

        private static readonly MeshingSettings DefaultSettingsField;

        private static EqualsBuilder<MeshingSettings> EqualsBuilder;

        private static HashCodeBuilder<MeshingSettings> HashCodeBuilder;

        /// <summary>
        /// Gets the default settings.
        /// </summary>
        public static MeshingSettings Default
        {
            get { return DefaultSettingsField; }
        }

        /// <inheritdoc/>
        public override string SettingsKey
        {
            get
            {
                return "meshing";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingSettings"/> class.
        /// </summary>
        public MeshingSettings()
        {
            minTriangleSize = 0.08;
            maxTriangleSize = 10.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshingSettings"/> class by cloning an existing instance.
        /// </summary>
        /// <param name="other">The instance to clone.</param>
        public MeshingSettings(MeshingSettings other)
        {
            minTriangleSize = 0.08;
            maxTriangleSize = 10.0;
            this.CloneFrom(other);
        }

        /// <inheritdoc cref="IMeshingSettings.MinTriangleSize" />
        public double MinTriangleSize
        {
            get
            {
                return minTriangleSize;
            }

            set
            {
                ThrowIfReadOnly();
                minTriangleSize = value;
            }
        }

        /// <inheritdoc cref="IMeshingSettings.MaxTriangleSize" />
        public double MaxTriangleSize
        {
            get
            {
                return maxTriangleSize;
            }

            set
            {
                ThrowIfReadOnly();
                maxTriangleSize = value;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="MeshingSettings"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>true if the specified sprout is equal to this instance; otherwise, false.</returns>
        public bool Equals(MeshingSettings other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as MeshingSettings);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IMeshingSettings"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The instance to compare.</param>
        /// <returns>true if the specified sprout is equal to this instance; otherwise, false.</returns>
        public bool Equals(IMeshingSettings other)
        {
            return MeshingSettingsMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Makes the settings read-only and returns this instance.
        /// </summary>
        public MeshingSettings AsReadOnly()
        {
            MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Makes the settings constant and returns this instance.
        /// </summary>
        public MeshingSettings AsConstant()
        {
            MakeConstant();

            return this;
        }
    }

    /// <summary>
    /// Provides metadata for the object <see cref="MeshingSettings"/>.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class MeshingSettingsMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IMeshingSettings> EqualsBuilder;

        /// <summary>
        /// Returns all properties of object <see cref="MeshingSettings"/>.
        /// </summary>
        public override System.Collections.Generic.IDictionary<string, Alrinor.Sprout.Model.IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }

        /// <summary>Ges the DOM-type of this metadata.</summary>
        public override System.Type DomType
        {
            get
            {
                return typeof(MeshingSettings);
            }
        }

        /// <summary>Ges the interface-type of this metadata.</summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IMeshingSettings);
            }
        }

        static MeshingSettingsMetadata()
        {
            var a = default(ParameterExpression);
            properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            var meshingSettingsEqualsBuilder = new EqualsBuilder<IMeshingSettings>();

            a = Expression.Parameter(typeof(IMeshingSettings), "a");
            var equalsExpression0 = Expression.Lambda<System.Func<IMeshingSettings, double>>(
                Expression.Property(a, typeof(IMeshingSettings).GetMethod("get_MinTriangleSize")), a);

            a = Expression.Parameter(typeof(IMeshingSettings), "a");
            var equalsExpression1 = Expression.Lambda<System.Func<IMeshingSettings, double>>(
                Expression.Property(a, typeof(IMeshingSettings).GetMethod("get_MaxTriangleSize")), a);

            EqualsBuilder = meshingSettingsEqualsBuilder.Include(equalsExpression0).Include(equalsExpression1).Compile();
        }

        /// <summary>
        /// Creates all properties of object <see cref="MeshingSettings"/> for Lazy initialization.
        /// </summary>
        /// <returns>A dictionary of all property definitions.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
                {
                    {
                        "MinTriangleSize",
                        new PropertyMetadata<IMeshingSettings, double>(
                            "MinTriangleSize",
                            (MeasureBase)null,
                            CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                    },
                    {
                        "MaxTriangleSize",
                        new PropertyMetadata<IMeshingSettings, double>(
                            "MaxTriangleSize",
                            (MeasureBase)null,
                            CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false)
                    },
                };
        }

        /// <summary>
        /// Returns true, if the specified instances are equal.
        /// </summary>
        public static bool AreEqual(IMeshingSettings a, IMeshingSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Returns true, if the specified instances are equal.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IMeshingSettings, b as IMeshingSettings);
        }
    }
}
