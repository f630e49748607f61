/*
 * Declares a test entity, IStation and Station, plus a Beacon that gets its metadata through an
 * interface, and StationMetadata, which ties IStation and Station to a fixed table of per-property
 * metadata: a positive Height measured as a distance, a Bearing wrapped into 0..2π and a non-null
 * Name.
 */
namespace Alrinor.Sprout.Model.Tests
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;

    // A small entity type with generated-style metadata, as the domain parts declare theirs.
    public interface IStation : IEntity
    {
        double Height { get; }

        double Bearing { get; }

        string Name { get; }
    }

    [Serializable]
    [MetadataType(typeof(StationMetadata))]
    public sealed class Station : Entity, IStation
    {
        /// <summary>
        /// Height has a backing field so its setter can call ThrowIfReadOnly; Bearing and Name are
        /// plain auto-properties.
        /// </summary>
        private double height;

        public Station()
        {
        }

        public Station(string id)
        {
            // Id is what the EntityDictionary and cloning tests compare on.
            this.Id = id;
        }

        public double Height
        {
            get => this.height;
            set
            {
                this.ThrowIfReadOnly();
                this.height = value;
            }
        }

        public double Bearing { get; set; }

        public string Name { get; set; }
    }

    [MetadataType(typeof(StationMetadata))]
    public interface IBeacon : IStation
    {
    }

    // Declares no metadata itself; its interface does, and Entity above it names EntityMetadata.
    [Serializable]
    public sealed class Beacon : Entity, IBeacon
    {
        public double Height { get; set; }

        public double Bearing { get; set; }

        public string Name { get; set; }
    }

    public sealed class StationMetadata : MetadataObject
    {
        /// <summary>
        /// Each entry gives the property name, its measure, checked constraints (reported by
        /// validation and refused on update) and enforced constraints (applied to the value on
        /// update); the table is static and shared by every instance.
        /// </summary>
        private static readonly Dictionary<string, IPropertyMetadata> Props = new Dictionary<string, IPropertyMetadata>
        {
            { "Height", new PropertyMetadata<IStation, double>("Height", new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false) },
            { "Bearing", new PropertyMetadata<IStation, double>("Bearing", new Azimuth(), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(0.0, 2 * Math.PI)), false) },
            { "Name", new PropertyMetadata<IStation, string>("Name", null, new CheckedConstraints<string>(new NotNullConstraint()), EnforcedConstraints<string>.Empty, false) },
        };

        /// <summary>
        /// InterfaceType and DomType link this metadata to IStation and the Station class.
        /// </summary>
        public override Type InterfaceType => typeof(IStation);

        public override Type DomType => typeof(Station);

        public override IDictionary<string, IPropertyMetadata> Properties => Props;

        public override bool AreInterfaceEqual(object a, object b) => ReferenceEquals(a, b);
    }
}
