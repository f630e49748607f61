/*
 * Marks projection parameters as metadata providers that compare with each other by value.
 */
namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(ProjectionParamMetadata))]
    public interface IProjectionParam : IMetadataProvider, IEquatable<IProjectionParam>
    {
    }
}
