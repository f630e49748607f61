using System.Linq;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    using Dom;
    using Alrinor.Sprout.Windows.Components.Contracts;

    /// <summary>
    /// Represents the view model class for the staked technical point POD.
    /// </summary>
    public sealed class StakedTechnicalPointGridViewModel : PointGridViewModel
    {
        #region private_members

        private double _chainage;
        private double _cutFill;
        private double _delta2d;
        private double _delta3d;
        private double _deltaChainage;
        private double _deltaEasting;
        private double _deltaNorthing;
        private double _deltaOffset;
        private double _deltaThirdValue;
        private double _designChainage;
        private double _designEllipsoidHeight;
        private double _designOffset;
        private string _designPointHorizontalType;
        private string _designPointVerticalType;
        private double _designThirdValue;
        private double _designX;
        private double _designY;
        private double _heightDifferenceHinge;
        private double _heightOffset;
        private double _horizontalDistanceHinge;
        private double _offset;
        private string _referenceObject;
        private double _slopeDistanceHinge;

        private IStakeoutParameter _stakeoutParameter;
        private IPointStakeoutResult _pointStakeoutResult;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a class instance.
        /// </summary>
        /// <param name="context">The current Domain Item View Model Context.</param>
        /// <param name="technicalPoint">The associated technical point.</param>
        /// <param name="pointStakeoutResult">The KPIs of the staked out point.</param>
        /// <param name="stakeoutParameter">The current Stakeout parameter.</param>
        public StakedTechnicalPointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint,
            IPointStakeoutResult pointStakeoutResult, IStakeoutParameter stakeoutParameter)
            : base(context, technicalPoint)
        {
            // All values are computed once here. Private setters keep them fixed for the life of
            // the row.
            SetStakeout(pointStakeoutResult, stakeoutParameter);
        }

        #endregion

        #region public_properties

        /// <summary>
        /// Represents the chainage value. This value is applicable when used reference line has been
        /// used for stakeout because of the projection where the KPI values are corresponding to. 
        /// </summary>
        public double Chainage
        {
            get
            {
                return _chainage;
            }

            private set
            {
                _chainage = value;
            }
        }

        /// <summary>
        /// Represents the Cut Fill value from the on site position to the nearest layer.
        /// The sign is positive when the on site position is above and negative when on the nearest layer or below.
        /// </summary>
        public double CutFill
        {
            get
            {
                return _cutFill;
            }

            private set
            {
                _cutFill = value;
            }
        }

        /// <summary>
        /// Represents the horizontal distance between the on site position and the design position.
        /// </summary>
        public double Delta2D
        {
            get
            {
                return _delta2d;
            }

            private set
            {
                _delta2d = value;
            }
        }

        /// <summary>
        /// Represents the spatial distance between the on site position and the design position.
        /// </summary>
        public double Delta3D
        {
            get
            {
                return _delta3d;
            }

            private set
            {
                _delta3d = value;
            }
        }

        /// <summary>
        /// Represents the chainage difference of the on site position.
        /// </summary>
        public double DeltaChainage
        {
            get
            {
                return _deltaChainage;
            }

            private set
            {
                _deltaChainage = value;
            }
        }

        /// <summary>
        /// Represents the delta first value of the on site position.
        /// This value can be Easting, Latitude, X,...
        /// </summary>
        public double DeltaFirstValue
        {
            get
            {
                // there are two cases
                // 1. first value is "Easting" (or "X") if the coordinate order is 0: EasthingNorthing, XPrinciple
                // 2. first value is "Northing" (or "Y", "Latitude") if the coordinate order is 1: NorthingEasting, YPrinciple
                var coordinateOrder = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ??
                                      Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    // first value is easting, returns "DeltaEasting to the first value"
                    return DeltaEasting;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    // first value is northing, returns "DeltaNorthing to the first value"
                    return DeltaNorthing;
                }

                // Any coordinate order other than the two handled yields NaN, which the grid shows
                // like an unset value.
                return double.NaN;
            }
        }

        /// <summary>
        /// Represents the orthogonal distance between the reference and the design point.
        /// The sign tells the on site position is at the left or right side of the mentioned reference.
        /// This value may be applicable only if the staked out reference line has been used as reference..
        /// </summary>
        public double DeltaOffset
        {
            get
            {
                return _deltaOffset;
            }

            private set
            {
                _deltaOffset = value;
            }
        }

        /// <summary>
        /// Represents the delta second value of the on site position.
        /// This value can be Northing, Longitude, Y,...
        /// </summary>
        public double DeltaSecondValue
        {
            get
            {
                // there are two cases
                // 1. second value is "Northing" (or "Y", "Latitude") if the coordinate order is 0: EasthingNorthing, YPrinciple
                // 2. second value is "Easting" (or "X", "Longitude") if the coordinate order is 1: NorthingEasting, XPrinciple
                var coordinateOrder = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ??
                                      Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    // second value is northing, return "DeltaNorthing to the second value"
                    return DeltaNorthing;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    // second value is easting, returns "DeltaEasting to the second value"
                    return DeltaEasting;
                }
                // Any coordinate order other than the two handled yields NaN, as in
                // DeltaFirstValue.
                return double.NaN;
            }
        }

        /// <summary>
        /// Represents the difference of the third value between the on site position inclusive offset 
        /// and the design position. The staked third value can be the on site height, the station index, ...
        /// whereby the design third value will be the design height, the design index, ... for instant.
        /// </summary>
        public double DeltaThirdValue
        {
            get
            {
                return _deltaThirdValue;
            }

            private set
            {
                _deltaThirdValue = value;
            }
        }

        /// <summary>
        /// Represents the easting difference between the on site position and the design position.
        /// </summary>
        public double DeltaEasting
        {
            get
            {
                return _deltaEasting;
            }

            private set
            {
                _deltaEasting = value;
            }
        }

        /// <summary>
        /// Represents the northing difference between the on site position and the design position.
        /// </summary>
        public double DeltaNorthing
        {
            get
            {
                return _deltaNorthing;
            }

            private set
            {
                _deltaNorthing = value;
            }
        }

        /// <summary>
        /// Represents the chainage value of the design point projected on the reference line.
        /// </summary>
        public double DesignChainage
        {
            get
            {
                return _designChainage;
            }

            private set
            {
                _designChainage = value;
            }
        }

        /// <summary>
        /// Represents the design ellipsoidal height value, which is applicable when the design point has
        /// ellipsoidal height.
        /// </summary>
        public double DesignEllipsoidalHeight
        {
            get
            {
                return _designEllipsoidHeight;
            }
            private set
            {
                _designEllipsoidHeight = value;
            }
        }

        /// <summary>
        /// Represents the first value of the design point. This can be the easting, the latitude, the X,...
        /// </summary>
        public double DesignFirstValue
        {
            get
            {
                // The order is read on every get, so the value follows the current perspective
                // without storing it again.
                var coordinateOrder = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ??
                                      Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;

                // Under EastingNorthing the first design value is DesignY and the second is
                // DesignX. DesignSecondValue uses the reverse mapping, so the two properties
                // always swap together.
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    // first value is easting
                    return DesignY;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    // first value is northing
                    return DesignX;
                }

                // Any coordinate order other than the two handled yields NaN.
                return double.NaN;
            }
        }

        /// <summary>
        /// Represents the orthogonal distance between the reference and the design point.
        /// The sign tells the design position is at the left or right side of the mentioned reference.
        /// This value may be applicable only if the staked out reference line has been used as reference.
        /// </summary>
        public double DesignOffset
        {
            get
            {
                return _designOffset;
            }

            private set
            {
                _designOffset = value;
            }
        }

        /// <summary>
        /// Represents the design type of the horizontal component. This value is applicable when used reference
        /// line has been used for stakeout.
        /// </summary>
        public string DesignPointHorizontalType
        {
            get
            {
                return _designPointHorizontalType;
            }

            private set
            {
                _designPointHorizontalType = value;
            }
        }

        /// <summary>
        /// Represents the design type of the vertical component. This value is applicable when used reference line
        /// has been used for stakeout.
        /// </summary>
        public string DesignPointVerticalType
        {
            get
            {
                return _designPointVerticalType;
            }

            private set
            {
                _designPointVerticalType = value;
            }
        }

        /// <summary>
        /// Represents the second value of the design point. This can be the northing, the longitude, the Y,...
        /// </summary>
        public double DesignSecondValue
        {
            get
            {
                var coordinateOrder = this.Context?.DocumentContext?.Perspective?.OrdinateProvider?.CoordinateOrder ??
                                      Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing;
                if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.EastingNorthing)
                {
                    // second value is northing
                    return DesignX;
                }
                else if (coordinateOrder == Alrinor.Sprout.Dom.Persistence.Settings.CoordinateOrder.NorthingEasting)
                {
                    // second value is easting
                    return DesignY;
                }

                // Any coordinate order other than the two handled yields NaN.
                return double.NaN;
            }
        }

        /// <summary>
        /// Represents the third value of the design point, for instant the height value, the station index value, ...
        /// </summary>
        public double DesignThirdValue
        {
            get
            {
                return _designThirdValue;
            }

            private set
            {
                _designThirdValue = value;
            }
        }

        /// <summary>
        /// Represents the X value of the design point.
        /// </summary>
        public double DesignX
        {
            get
            {
                return _designX;
            }

            private set
            {
                _designX = value;
            }
        }

        /// <summary>
        /// Represents the Y value of the design point.
        /// </summary>
        public double DesignY
        {
            get
            {
                return _designY;
            }

            private set
            {
                _designY = value;
            }
        }

        /// <summary>
        /// Represents the height difference to the height hinge.
        /// </summary>
        public double HeightDifferenceHinge
        {
            get
            {
                return _heightDifferenceHinge;
            }

            private set
            {
                _heightDifferenceHinge = value;
            }
        }

        /// <summary>
        /// Represents the offset over height. This value is applicable when design drops/rises has been defined
        /// by the used reference line/features.
        /// </summary>
        public double HeightOffset
        {
            get
            {
                return _heightOffset;
            }

            private set
            {
                _heightOffset = value;
            }
        }

        /// <summary>
        /// Represents the horizontal distance to the hinge point.
        /// </summary>
        public double HorizontalDistanceHinge
        {
            get
            {
                return _horizontalDistanceHinge;
            }

            private set
            {
                _horizontalDistanceHinge = value;
            }
        }

        /// <summary>
        /// Represents the chainage offset value. If the reference line is ordinate vertical (Y = chainage), then the
        /// offset value, is equivalent to the 'X' value or to the 'Easting' value.
        /// </summary>
        public double Offset
        {
            get
            {
                return _offset;
            }

            private set
            {
                _offset = value;
            }
        }

        /// <summary>
        /// Represents the reference object (technical point/arc/line segment?) whereby point will be stakedout.
        /// </summary>
        public string ReferenceObject
        {
            get
            {
                return _referenceObject;
            }

            private set
            {
                _referenceObject = value;
            }
        }

        /// <summary>
        /// Represents the slope distance to the hinge point. This value can be positive, equals zero or negative.
        /// </summary>
        public double SlopeDistanceHinge
        {
            get
            {
                return _slopeDistanceHinge;
            }

            private set
            {
                _slopeDistanceHinge = value;
            }
        }

        /// <summary>
        /// Represents the stakeout parameter in use.
        /// </summary>
        public IStakeoutParameter StakeoutParameter
        {
            get
            {
                return _stakeoutParameter;
            }

            private set
            {
                _stakeoutParameter = value;
            }
        }

        /// <summary>
        /// Represents the stakeout KPI of the corresponding point.
        /// </summary>
        public IPointStakeoutResult PointStakeoutResult
        {
            get
            {
                return _pointStakeoutResult;
            }

            private set
            {
                _pointStakeoutResult = value;
            }
        }

        #endregion

        #region private_methods

        /// <summary>
        /// Sets every displayed value to NaN or empty, so the grid can tell an unset number from a
        /// real zero.
        /// </summary>
        private void Reset()
        {
            ReferenceObject = string.Empty;
            DeltaEasting = double.NaN;
            DeltaNorthing = double.NaN;
            Delta3D = double.NaN;
            Delta2D = double.NaN;
            DeltaThirdValue = double.NaN;
            DesignX = double.NaN;
            DesignY = double.NaN;
            DesignThirdValue = double.NaN;
            DesignEllipsoidalHeight = double.NaN;
            CutFill = double.NaN;
            Chainage = double.NaN;
            DesignChainage = double.NaN;
            DeltaChainage = double.NaN;
            DesignPointVerticalType = string.Empty;
            DesignPointHorizontalType = string.Empty;
            DesignOffset = double.NaN;
            Offset = double.NaN;
            HeightOffset = double.NaN;
            DeltaOffset = double.NaN;
            SlopeDistanceHinge = double.NaN;
            HorizontalDistanceHinge = double.NaN;
            HeightDifferenceHinge = double.NaN;
        }

        /// <summary>
        /// Fills the row from the result and parameter. Either argument may be null; each null
        /// leaves its values at the Reset defaults.
        /// </summary>
        private void SetStakeout(IPointStakeoutResult pointStakeoutResult, IStakeoutParameter stakeoutParameter)
        {
            // Reset runs first so every value that this stakeout does not supply shows as NaN or
            // empty rather than as a leftover value.
            Reset(); // reset all values

            PointStakeoutResult = pointStakeoutResult;
            StakeoutParameter = stakeoutParameter;

            if (PointStakeoutResult != null)
            {
                ReferenceObject = PointStakeoutResult.DesignPointId;

                var designPosition = PointStakeoutResult.DesignPosition;
                if (designPosition != null)
                {
                    // Without XY the design coordinates and the easting/northing deltas stay NaN,
                    // while the height values below are still filled.
                    if (designPosition.HasXY())
                    {
                        DesignX = designPosition.X;
                        DesignY = designPosition.Y;
                        DeltaEasting = PointStakeoutResult.DeltaEasting;
                        DeltaNorthing = PointStakeoutResult.DeltaNorthing;
                    }

                    // Z goes to exactly one of the two height properties, chosen by the height
                    // type. If the type is neither orthometric nor ellipsoidal, both stay NaN.
                    DesignThirdValue = designPosition.IsHeightOrthometric() ? designPosition.Z : double.NaN;
                    DesignEllipsoidalHeight = designPosition.IsHeightEllipsoidal() ? designPosition.Z : double.NaN;

                    // The height difference is copied even when the design position has no
                    // orthometric height, so DeltaThirdValue can be set while DesignThirdValue is
                    // NaN.
                    DeltaThirdValue = PointStakeoutResult.DeltaHeight;

                    // CutFill and DeltaThirdValue both take DeltaHeight, so they always hold the
                    // same number.
                    CutFill = PointStakeoutResult.DeltaHeight;
                }

                // The distances are copied whenever a result exists, even if it has no design
                // position.
                Delta2D = PointStakeoutResult.HorizontalDistance;
                Delta3D = PointStakeoutResult.SlopeDistance;
            }

            var segmentSuffix = string.Empty;

            // This cast runs even when PointStakeoutResult is null. The as operator then yields
            // null, so the reference-line fields stay NaN from Reset.
            var referenceLinmiviLorResult = PointStakeoutResult as IReferenceLineStakeoutResult;
            if (referenceLinmiviLorResult != null)
            {
                // Chainage and offset values exist only for reference-line results. Other result
                // kinds keep them at NaN.
                Chainage = referenceLinmiviLorResult.HorizontalDistanceStartPoint;
                DesignChainage = referenceLinmiviLorResult.DesignOffsetAlongStart;
                DeltaChainage = referenceLinmiviLorResult.DifferenceLength;
                Offset = referenceLinmiviLorResult.Offset;
                DesignOffset = referenceLinmiviLorResult.DesignOffsetAcross;
                DeltaOffset = referenceLinmiviLorResult.DifferenceCross;
                HorizontalDistanceHinge = referenceLinmiviLorResult.HorizontalDistanceHinge;
                HeightDifferenceHinge = referenceLinmiviLorResult.HeightDifferenceHinge;
                SlopeDistanceHinge = referenceLinmiviLorResult.SlopeDistanceHinge;
                HeightOffset = referenceLinmiviLorResult.DesignOffsetHeight;
                DesignPointHorizontalType = referenceLinmiviLorResult.DesignPointHorizontalType;
                DesignPointVerticalType = referenceLinmiviLorResult.DesignPointVerticalType;

                if (referenceLinmiviLorResult.SegmentId > 0)
                {
                    // SegmentId is shown one-based, so a SegmentId of 2 gives "; <SegmentId
                    // label>: 3". Only values above zero add a suffix, so the first segment (id 0)
                    // and negative ids leave the label as the bare feature id.
                    segmentSuffix = "; " + Properties.Resources.SegmentId + ": " + (referenceLinmiviLorResult.SegmentId + 1);
                }
            }

            // Without a stakeout parameter the label keeps the design point id set above, or stays
            // empty when there is no result.
            if (StakeoutParameter == null)
                return;

            // With a DTM height the label names the DTM job rather than the reference feature or
            // segment, and the method returns here, so the feature, line and arc branches below
            // never run for DTM results.
            if (PointStakeoutResult != null && PointStakeoutResult.UseDTMHeight)
            {
                var page = StakeoutParameter as IStakeoutPointParameter;
                if (page != null)
                {
                    ReferenceObject = page.DTMJobName;
                }

                // A NaN horizontal distance leaves the label as just the job name, or as the
                // design point id set earlier if the parameter is not a point parameter. Otherwise
                // the point id is appended, e.g. "<job>; <PointId label>: P12".
                if (!double.IsNaN(pointStakeoutResult.HorizontalDistance))
                {
                    ReferenceObject = ReferenceObject + "; " + Properties.Resources.PointId + ": " + pointStakeoutResult.DesignPointId;
                }
                return;
            }

            // The checks run in this order and the first matching parameter type decides the
            // label. An object that implements several of these interfaces is labelled by the
            // earliest one.
            var referenceFeatureParameter = StakeoutParameter as IStakeoutReferenceFeatureParameter;
            if (referenceFeatureParameter != null)
            {
                // A missing reference feature gives an empty label, even if a segment suffix was
                // built.
                ReferenceObject = referenceFeatureParameter.ReferenceFeature != null
                    ? (string.IsNullOrEmpty(segmentSuffix)
                        ? referenceFeatureParameter.ReferenceFeature.FeatureId
                        : referenceFeatureParameter.ReferenceFeature.FeatureId + segmentSuffix)
                    : string.Empty;
                return;
            }

            var lineStakeoutParameter = StakeoutParameter as IStakeoutLineSegmentParameter;
            if (lineStakeoutParameter != null)
            {
                ReferenceObject = string.IsNullOrEmpty(segmentSuffix)
                    ? lineStakeoutParameter.FeatureId
                    : lineStakeoutParameter.FeatureId + segmentSuffix;
                return;
            }

            var arcStakeoutParameter = StakeoutParameter as IStakeoutArcParameter;
            if (arcStakeoutParameter != null)
            {
                ReferenceObject = string.IsNullOrEmpty(segmentSuffix)
                    ? arcStakeoutParameter.FeatureId
                    : arcStakeoutParameter.FeatureId + segmentSuffix;
                return;
            }

            // This is reached only when the parameter is none of the known kinds; the label then
            // falls back to the design point id.
            ReferenceObject = PointStakeoutResult != null ? PointStakeoutResult.DesignPointId : string.Empty;
        }
        #endregion
    }
}
