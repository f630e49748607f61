/*
 * Combines ILevelMeasurement and ICompositeMeasurement and exposes the component measurements as a
 * list.
 */
namespace Alrinor.Sprout.Dom.Level
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Level;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;

    [MetadataType(typeof(LevelReducedMeasurementMetadata))]
    public interface ILevelReducedMeasurement : ILevelMeasurement, ICompositeMeasurement, IMetadataProvider, IEquatable<ILevelReducedMeasurement>
    {
        /// <summary>
        /// Being get-only stops the list reference from being replaced through this interface, but
        /// callers can still add or remove items.
        /// </summary>
        System.Collections.Generic.List<IMeasurement> Measurements { get; }
    }
}
