/*
 * One set in a sets of angles measurement, holding the observations made in that set;
 * ITPSSetsOfAnglesApplication keeps these in its Sets list.
 */
namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Model.Constraints;

    [MetadataType(typeof(TPSSetsOfAnglesMetadata))]
    public interface ITPSSetsOfAngles : IMetadataProvider, IEquatable<ITPSSetsOfAngles>
    {
        List<ITPSSetsOfAnglesObservation> Observations { get; }
    }
}
