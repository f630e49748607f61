using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Gnss
{
    ///<inheritdoc />
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GlonassEphemerisMetadata : MetadataObject
    {
        private static readonly System.Lazy<IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly EqualsBuilder<IGlonassEphemeris> EqualsBuilder = new EqualsBuilder<IGlonassEphemeris>()
            .Include(x => x.SlotId)
            .Include(x => x.Source)
            .Include(x => x.WN)
            .Include(x => x.Toe)
            .Include(x => x.FreqNumber)
            .Include(x => x.SatType)
            .Include(x => x.TimeFrameToe)
            .Include(x => x.Health)
            .Include(x => x.TimeOffset)
            .Include(x => x.Issue)
            .Include(x => x.SatPositionX)
            .Include(x => x.SatPositionY)
            .Include(x => x.SatPositionZ)
            .Include(x => x.SatVelocityX)
            .Include(x => x.SatVelocityY)
            .Include(x => x.SatVelocityZ)
            .Include(x => x.SatAccelerationX)
            .Include(x => x.SatAccelerationY)
            .Include(x => x.SatAccelerationZ)
            .Include(x => x.Tau)
            .Include(x => x.DeltaTau)
            .Include(x => x.Gamma)
            .Include(x => x.TK)
            .Include(x => x.Age)
            .Include(x => x.Flags)
            .Include(x => x.NT)
            .Include(x => x.TechParam)
            .Include(x => x.FT)
            .Compile();

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;
        /// <inheritdoc />
        public override System.Type DomType => typeof (GlonassEphemeris);
        /// <inheritdoc />
        public override System.Type InterfaceType => typeof (IGlonassEphemeris);

        /// <summary>
        /// Determine equality of properties <see cref="IGlonassEphemeris.SlotId"/>, <see cref="IGlonassEphemeris.Source"/>, <see cref="IGlonassEphemeris.WN"/>, <see cref="IGlonassEphemeris.Toe"/>, <see cref="IGlonassEphemeris.FreqNumber"/>, <see cref="IGlonassEphemeris.SatType"/>, <see cref="IGlonassEphemeris.TimeFrameToe"/>, <see cref="IGlonassEphemeris.Health"/>, <see cref="IGlonassEphemeris.TimeOffset"/>, <see cref="IGlonassEphemeris.Issue"/>, <see cref="IGlonassEphemeris.SatPositionX"/>, <see cref="IGlonassEphemeris.SatPositionY"/>, <see cref="IGlonassEphemeris.SatPositionZ"/>, <see cref="IGlonassEphemeris.SatVelocityX"/>, <see cref="IGlonassEphemeris.SatVelocityY"/>, <see cref="IGlonassEphemeris.SatVelocityZ"/>, <see cref="IGlonassEphemeris.SatAccelerationX"/>, <see cref="IGlonassEphemeris.SatAccelerationY"/>, <see cref="IGlonassEphemeris.SatAccelerationZ"/>, <see cref="IGlonassEphemeris.Tau"/>, <see cref="IGlonassEphemeris.DeltaTau"/>, <see cref="IGlonassEphemeris.Gamma"/>, <see cref="IGlonassEphemeris.TK"/>, <see cref="IGlonassEphemeris.Age"/>, <see cref="IGlonassEphemeris.Flags"/>, <see cref="IGlonassEphemeris.NT"/>, <see cref="IGlonassEphemeris.TechParam"/>, <see cref="IGlonassEphemeris.FT"/> for <see cref="IGlonassEphemeris"/>.
        /// </summary>
        /// <param name="a">Instance #1.</param>
        /// <param name="b">Instance #2.</param>
        public static bool AreEqual(IGlonassEphemeris a, IGlonassEphemeris b) => EqualsBuilder.AreInterfaceEqual(a, b);
        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b) => GlonassEphemerisMetadata.AreEqual(a as IGlonassEphemeris, b as IGlonassEphemeris);

        private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>
        {
            { nameof(IGlonassEphemeris.SlotId), new PropertyMetadata<IGlonassEphemeris, byte>(nameof(IGlonassEphemeris.SlotId), (MeasureBase) null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
            { nameof(IGlonassEphemeris.Source), new PropertyMetadata<IGlonassEphemeris, EphemerisSource>(nameof(IGlonassEphemeris.Source), (MeasureBase) null, CheckedConstraints<EphemerisSource>.Empty, EnforcedConstraints<EphemerisSource>.Empty, false) },
            { nameof(IGlonassEphemeris.WN), new PropertyMetadata<IGlonassEphemeris, ushort>(nameof(IGlonassEphemeris.WN), (MeasureBase) null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGlonassEphemeris.Toe), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.Toe), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.FreqNumber), new PropertyMetadata<IGlonassEphemeris, sbyte>(nameof(IGlonassEphemeris.FreqNumber), (MeasureBase) null, CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
            { nameof(IGlonassEphemeris.SatType), new PropertyMetadata<IGlonassEphemeris, byte>(nameof(IGlonassEphemeris.SatType), (MeasureBase) null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
            { nameof(IGlonassEphemeris.TimeFrameToe), new PropertyMetadata<IGlonassEphemeris, byte>(nameof(IGlonassEphemeris.TimeFrameToe), (MeasureBase) null, CheckedConstraints<byte>.Empty, EnforcedConstraints<byte>.Empty, false) },
            { nameof(IGlonassEphemeris.Health), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.Health), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.TimeOffset), new PropertyMetadata<IGlonassEphemeris, int>(nameof(IGlonassEphemeris.TimeOffset), (MeasureBase) null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
            { nameof(IGlonassEphemeris.Issue), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.Issue), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.SatPositionX), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatPositionX), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatPositionY), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatPositionY), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatPositionZ), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatPositionZ), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatVelocityX), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatVelocityX), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatVelocityY), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatVelocityY), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatVelocityZ), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatVelocityZ), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatAccelerationX), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatAccelerationX), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatAccelerationY), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatAccelerationY), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.SatAccelerationZ), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.SatAccelerationZ), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.Tau), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.Tau), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.DeltaTau), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.DeltaTau), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.Gamma), new PropertyMetadata<IGlonassEphemeris, double>(nameof(IGlonassEphemeris.Gamma), (MeasureBase) null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            { nameof(IGlonassEphemeris.TK), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.TK), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.Age), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.Age), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.Flags), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.Flags), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.NT), new PropertyMetadata<IGlonassEphemeris, ushort>(nameof(IGlonassEphemeris.NT), (MeasureBase) null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
            { nameof(IGlonassEphemeris.TechParam), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.TechParam), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
            { nameof(IGlonassEphemeris.FT), new PropertyMetadata<IGlonassEphemeris, uint>(nameof(IGlonassEphemeris.FT), (MeasureBase) null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) }
        };
    }
}
