/*
 * Converts an averaged point's position into a requested coordinate reference system. The point's
 * technical point supplies both the data source and the raw position, the transformation set
 * provider converts them, and ToCRS is applied last.
 */
using System;
using System.Text;

using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;

using IPosition = Alrinor.Sprout.Dom.IPosition;
using ICoordinateReferenceSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;
using IAveragePoint = Alrinor.Sprout.Dom.Averaging.IAveragePoint;
using IGroupable = Alrinor.Sprout.Dom.IGroupable;
using ITransformationSetProvider = Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems.ITransformationSetProvider;
using ITechnicalPoint = Alrinor.Sprout.Dom.ITechnicalPoint;

namespace Alrinor.Sprout.Geomatics.Math
{
    internal class PointAveragingCoordinateConversion
    {
        public ITransformationSetProvider transformationSetProvider;

        public PointAveragingCoordinateConversion(ITransformationSetProvider transformationSetProvider)
        {
            this.transformationSetProvider = transformationSetProvider;
        }

        public IPosition Convert(ICoordinateReferenceSystem crs, IAveragePoint point)
        {
            ITechnicalPoint technicalPoint = point.TechnicalPoint;
            // The cast throws InvalidCastException if the technical point does not implement
            // IGroupable; crs is used only in the final ToCRS step.
            IPosition position = transformationSetProvider.Convert(((IGroupable)technicalPoint).DataSource, technicalPoint.Position).ToCRS(crs);
            return position;
        }
    }
}
