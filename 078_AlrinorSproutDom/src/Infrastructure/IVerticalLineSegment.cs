/*
 * Joins IVerticalCurveSegment with metadata from VerticalLineSegmentMetadata and equality typed on
 * IVerticalLineSegment, declaring no members.
 */
namespace Alrinor.Sprout.Dom.Infrastructure
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(VerticalLineSegmentMetadata))]
    public interface IVerticalLineSegment : IVerticalCurveSegment, IMetadataProvider, IEquatable<IVerticalLineSegment>
    {
    }
}
