// ReSharper disable All
#pragma warning disable 1591
#pragma warning disable 0108
#pragma warning disable 649

namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GNSSReferenceStationMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties;

        private static EqualsBuilder<IGNSSReferenceStation> EqualsBuilder;

        static GNSSReferenceStationMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGNSSReferenceStation>()
                .Include(station => station.StationId)
                .Include(station => station.DateTime)
                .Include(station => station.SiteId)
                .Include(station => station.Name)
                .Include(station => station.DataProvider)
                .Include(station => station.Position)
                .Include(station => station.IsFavourite)
                .Include(station => station.SamplingRate)
                .Include(station => station.SatelliteSystem)
                .Include(station => station.ReceiverName)
                .Include(station => station.AntennaName)
                .Include(station => station.DownloadUrl)
                .Include(station => station.NetworkCredentialInfo)
                .Compile();

            properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<String, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(GNSSReferenceStation); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IGNSSReferenceStation); }
        }

        public static bool AreEqual(IGNSSReferenceStation a, IGNSSReferenceStation b)
        {
            if (!EqualsBuilder.AreInterfaceEqual(a, b))
            {
                return false;
            }

            return GroupableMetadata.AreEqual((IGroupable)a, (IGroupable)b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IGNSSReferenceStation, b as IGNSSReferenceStation);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(
                TypeMetadataProvider.Instance.GetMergedProperties(typeof(IGroupable)));

            properties.Add(
                "StationId",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "StationId",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "DateTime",
                new PropertyMetadata<IGNSSReferenceStation, System.DateTime>(
                    "DateTime",
                    new Alrinor.Sprout.Model.Measures.DateTime(
                        DateTimeFormat.dateAndTime),
                    CheckedConstraints<System.DateTime>.Empty,
                    EnforcedConstraints<System.DateTime>.Empty,
                    false));
            properties.Add(
                "SiteId",
                new PropertyMetadata<IGNSSReferenceStation, int>(
                    "SiteId",
                    null,
                    CheckedConstraints<int>.Empty,
                    EnforcedConstraints<int>.Empty,
                    false));
            properties.Add(
                "Name",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "Name",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "DataProvider",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "DataProvider",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "Position",
                new PropertyMetadata<IGNSSReferenceStation, IPosition>(
                    "Position",
                    null,
                    new CheckedConstraints<IPosition>(
                        new NotNullConstraint()),
                    EnforcedConstraints<IPosition>.Empty,
                    false));
            properties.Add(
                "IsFavourite",
                new PropertyMetadata<IGNSSReferenceStation, bool>(
                    "IsFavourite",
                    null,
                    CheckedConstraints<bool>.Empty,
                    EnforcedConstraints<bool>.Empty,
                    false));
            properties.Add(
                "SamplingRate",
                new PropertyMetadata<IGNSSReferenceStation, System.TimeSpan>(
                    "SamplingRate",
                    new Alrinor.Sprout.Model.Measures.TimeSpan(
                        TimeSpanFormat.sec),
                    CheckedConstraints<System.TimeSpan>.Empty,
                    EnforcedConstraints<System.TimeSpan>.Empty,
                    false));
            properties.Add(
                "SatelliteSystem",
                new PropertyMetadata<IGNSSReferenceStation, SatelliteSystem>(
                    "SatelliteSystem",
                    null,
                    CheckedConstraints<SatelliteSystem>.Empty,
                    EnforcedConstraints<SatelliteSystem>.Empty,
                    false));
            properties.Add(
                "ReceiverName",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "ReceiverName",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "AntennaName",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "AntennaName",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "DownloadUrl",
                new PropertyMetadata<IGNSSReferenceStation, string>(
                    "DownloadUrl",
                    null,
                    CheckedConstraints<string>.Empty,
                    EnforcedConstraints<string>.Empty,
                    false));
            properties.Add(
                "NetworkCredentialInfo",
                new PropertyMetadata<IGNSSReferenceStation, INetworkCredentialInfo>(
                    "NetworkCredentialInfo",
                    null,
                    CheckedConstraints<INetworkCredentialInfo>.Empty,
                    EnforcedConstraints<INetworkCredentialInfo>.Empty,
                    false));

            return properties;
        }
    }
}
#pragma warning restore 1591
#pragma warning restore 0108
#pragma warning restore 649
