namespace Alrinor.Sprout.Windows.Components.PropertyViewer.Properties
{
    using System;

    public partial class Resources
    {
        /// <summary>
        ///   Looks up a localized string similar to Min. Cut/Fill..
        /// </summary>
        public static string PropertyDefinitionName_MinCutFillValue
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinCutFillValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min. Elevation.
        /// </summary>
        public static string PropertyDefinitionName_MinElev
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinElev", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minor Contour Color.
        /// </summary>
        public static string PropertyDefinitionName_MinorContourColor
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinorContourColor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minor Contour Line Style.
        /// </summary>
        public static string PropertyDefinitionName_MinorContourLineStyle
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinorContourLineStyle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Minor Contour Thickness.
        /// </summary>
        public static string PropertyDefinitionName_MinorContourThickness
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinorContourThickness", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min. Segment Distance.
        /// </summary>
        public static string PropertyDefinitionName_MinSegmentDistance
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_MinSegmentDistance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Min Triangle.
        /// </summary>
        public static string PropertyDefinitionName_MinTriangle
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_MinTriangle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Misclosure Point.
        /// </summary>
        public static string PropertyDefinitionName_MisclosurePoint
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_MisclosurePoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        public static string PropertyDefinitionName_Mode
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Mode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Models.
        /// </summary>
        public static string PropertyDefinitionName_Models
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Models", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model Type.
        /// </summary>
        public static string PropertyDefinitionName_ModelType
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ModelType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PropertyDefinitionName_Name
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to NE Corner.
        /// </summary>
        public static string PropertyDefinitionName_NECorner
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NECorner", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Node ID.
        /// </summary>
        public static string PropertyDefinitionName_NodeId
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NodeId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nodes.
        /// </summary>
        public static string PropertyDefinitionName_Nodes
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Nodes", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Northing.
        /// </summary>
        public static string PropertyDefinitionName_Northing
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Northing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of Observations Filter Threshold.
        /// </summary>
        public static string PropertyDefinitionName_NumberOfObservationsFilterThreshold
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NumberOfObservationsFilterThreshold", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number Of Points.
        /// </summary>
        public static string PropertyDefinitionName_NumberOfPoints
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NumberOfPoints", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number Of Samples.
        /// </summary>
        public static string PropertyDefinitionName_NumberOfSamples
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_NumberOfSamples", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number Of Satellites (number of Engine I and II satellites with healthy, error-free signals).
        /// </summary>
        public static string PropertyDefinitionName_NumberOfSatellites
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NumberOfSatellites", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number Of Sets In Use Reflect The Set Of Locations From Which The Target/Object Has Been Or Will Be Determined..
        /// </summary>
        public static string PropertyDefinitionName_NumberOfSetsInUse
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_NumberOfSetsInUse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Observations.
        /// </summary>
        public static string PropertyDefinitionName_Observations
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Observations", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Obstructions.
        /// </summary>
        public static string PropertyDefinitionName_Obstructions
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Obstructions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Offset Length.
        /// </summary>
        public static string PropertyDefinitionName_OffesetLength
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_OffesetLength", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string PropertyDefinitionName_On
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_On", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        public static string PropertyDefinitionName_Operator
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Operator", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        public static string PropertyDefinitionName_Order
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Order", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orientation.
        /// </summary>
        public static string PropertyDefinitionName_Orientation
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Orientation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orientation Psi.
        /// </summary>
        public static string PropertyDefinitionName_Orientation_Psi
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Orientation_Psi", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orientation Azimuth.
        /// </summary>
        public static string PropertyDefinitionName_OrientationAzimuth
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OrientationAzimuth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orientation Correction.
        /// </summary>
        public static string PropertyDefinitionName_OrientationCorrection
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OrientationCorrection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orientation Mode.
        /// </summary>
        public static string PropertyDefinitionName_OrientationMode
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OrientationMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oriented Images.
        /// </summary>
        public static string PropertyDefinitionName_OrientedImages
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OrientedImages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Original Filename.
        /// </summary>
        public static string PropertyDefinitionName_OriginalFilename
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OriginalFilename", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Origin E.
        /// </summary>
        public static string PropertyDefinitionName_OriginE
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OriginE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Origin N.
        /// </summary>
        public static string PropertyDefinitionName_OriginN
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OriginN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orthometric Height.
        /// </summary>
        public static string PropertyDefinitionName_OrthometricHeight
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_OrthometricHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Orthophoto Resolution.
        /// </summary>
        public static string PropertyDefinitionName_OrthophotoResolution
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OrthophotoResolution", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outer Boundaries.
        /// </summary>
        public static string PropertyDefinitionName_OuterBoundaries
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OuterBoundaries", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Out Of Tolerance.
        /// </summary>
        public static string PropertyDefinitionName_OutOfTolerance
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OutOfTolerance", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Out Of Tolerance Point Count.
        /// </summary>
        public static string PropertyDefinitionName_OutOfToleranceCount
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_OutOfToleranceCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Output.
        /// </summary>
        public static string PropertyDefinitionName_Output
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Output", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Panorama.
        /// </summary>
        public static string PropertyDefinitionName_Panorama
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Panorama", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameter A.
        /// </summary>
        public static string PropertyDefinitionName_ParameterA
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ParameterA", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parameter P.
        /// </summary>
        public static string PropertyDefinitionName_ParameterP
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ParameterP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string PropertyDefinitionName_Path
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Path", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perimeter.
        /// </summary>
        public static string PropertyDefinitionName_Perimeter
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Perimeter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perimeter 2D.
        /// </summary>
        public static string PropertyDefinitionName_Perimeter2D
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Perimeter2D", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perimeter 3D.
        /// </summary>
        public static string PropertyDefinitionName_Perimeter3D
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Perimeter3D", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phase Center Offset East.
        /// </summary>
        public static string PropertyDefinitionName_PhaseCenterOffsetEast
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PhaseCenterOffsetEast", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phase Center Offset North.
        /// </summary>
        public static string PropertyDefinitionName_PhaseCenterOffsetNorth
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_PhaseCenterOffsetNorth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phase Center Offset Vertical.
        /// </summary>
        public static string PropertyDefinitionName_PhaseCenterOffsetVertical
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PhaseCenterOffsetVertical", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pixel X.
        /// </summary>
        public static string PropertyDefinitionName_PixelX
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PixelX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pixel Y.
        /// </summary>
        public static string PropertyDefinitionName_PixelY
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PixelY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Plane Height.
        /// </summary>
        public static string PropertyDefinitionName_PlaneHeight
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PlaneHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point.
        /// </summary>
        public static string PropertyDefinitionName_Point
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Point", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Annotation.
        /// </summary>
        public static string PropertyDefinitionName_PointAnnotation
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PointAnnotation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Count.
        /// </summary>
        public static string PropertyDefinitionName_PointCount
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PointCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point ID.
        /// </summary>
        public static string PropertyDefinitionName_PointId
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PointId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Role.
        /// </summary>
        public static string PropertyDefinitionName_PointRole
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PointRole", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Points.
        /// </summary>
        public static string PropertyDefinitionName_Points
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Points", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Point Source.
        /// </summary>
        public static string PropertyDefinitionName_PointSource
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PointSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position Quality.
        /// </summary>
        public static string PropertyDefinitionName_PositionQuality
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_PositionQuality", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position Quality Type.
        /// </summary>
        public static string PropertyDefinitionName_PositionQuality_Type
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PositionQuality_Type", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position Source.
        /// </summary>
        public static string PropertyDefinitionName_PositionSource
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PositionSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Position Transformation.
        /// </summary>
        public static string PropertyDefinitionName_PositionTransformation
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PositionTransformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Preview.
        /// </summary>
        public static string PropertyDefinitionName_Preview
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Preview", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Principal Point.
        /// </summary>
        public static string PropertyDefinitionName_PrincipalPoint
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_PrincipalPoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Projection.
        /// </summary>
        public static string PropertyDefinitionName_Projection
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Projection", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lambda0.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Angle
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Angle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Angle Type.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_AngleKind
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_AngleKind", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to False Easting.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_False_Easting
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_False_Easting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to False Northing.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_False_Northing
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_False_Northing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to First Parallel.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_FirstParallel
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_FirstParallel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hemisphere.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Hemisphere
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Hemisphere", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Lambda0.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Lambda0
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Lambda0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Parallel.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Parallel
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Parallel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phi0.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Phi0
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Phi0", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rectify Kind.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_RectifyKind
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_RectifyKind", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scale K0.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Scale
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Scale", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Second Parallel.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_SecondParallel
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_SecondParallel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shift In Easting.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Shift_Easting
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Shift_Easting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shift In Northing.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_Shift_Northing
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_Shift_Northing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Number.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_ZoneNumber
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_ZoneNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Zone Width.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionParameters_ZoneWidth
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ProjectionParameters_ZoneWidth", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Projection Type.
        /// </summary>
        public static string PropertyDefinitionName_ProjectionType
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ProjectionType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q11.
        /// </summary>
        public static string PropertyDefinitionName_Q11
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q11", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q12.
        /// </summary>
        public static string PropertyDefinitionName_Q12
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q12", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q13.
        /// </summary>
        public static string PropertyDefinitionName_Q13
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q13", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q22.
        /// </summary>
        public static string PropertyDefinitionName_Q22
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q22", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q23.
        /// </summary>
        public static string PropertyDefinitionName_Q23
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q23", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q33.
        /// </summary>
        public static string PropertyDefinitionName_Q33
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Q33", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Quick Code.
        /// </summary>
        public static string PropertyDefinitionName_QuickCode
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_QuickCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Radius.
        /// </summary>
        public static string PropertyDefinitionName_Radius
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Radius", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Radius in.
        /// </summary>
        public static string PropertyDefinitionName_RadiusIn
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_RadiusIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Radius Out.
        /// </summary>
        public static string PropertyDefinitionName_RadiusOut
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_RadiusOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Radome.
        /// </summary>
        public static string PropertyDefinitionName_Radome
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_Radome", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reciprocal Flattening.
        /// </summary>
        public static string PropertyDefinitionName_ReciprocalFlattening
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReciprocalFlattening", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference.
        /// </summary>
        public static string PropertyDefinitionName_Reference
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Reference", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Point ID.
        /// </summary>
        public static string PropertyDefinitionName_Reference_PointId
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Reference_PointId", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Count.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceCount
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Feature.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceFeature
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceFeature", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Height.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceHeight
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceHeight", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceObject
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceObject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Objects Count.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceObjectsCount
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceObjectsCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Solution .
        /// </summary>
        public static string PropertyDefinitionName_ReferenceSolution
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_ReferenceSolution", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Surface.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceSurface
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceSurface", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reference Type.
        /// </summary>
        public static string PropertyDefinitionName_ReferenceType
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReferenceType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reflector.
        /// </summary>
        public static string PropertyDefinitionName_Reflector
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_Reflector", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reflector Constant.
        /// </summary>
        public static string PropertyDefinitionName_ReflectorConstant
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReflectorConstant", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reflector Type.
        /// </summary>
        public static string PropertyDefinitionName_ReflectorType
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_ReflectorType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Relative Error Ellipse.
        /// </summary>
        public static string PropertyDefinitionName_RelativeErrorEllipse
        {
            get
            {
                return ResourceManager.GetString("PropertyDefinitionName_RelativeErrorEllipse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Relative Standard Deviation.
        /// </summary>
        public static string PropertyDefinitionName_RelativeStandardDeviation
        {
            get
            {
                return global::Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources.ResourceManager.GetString("PropertyDefinitionName_RelativeStandardDeviation", resourceCulture);
            }
        }
    }
}
