namespace Alrinor.Sprout.Data.Kml.Properties
{
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Globalization;
   using System.Resources;
   using System.Runtime.CompilerServices;

   /// <summary>
   ///    A strongly-typed resource class, for looking up localized strings, etc.
   /// </summary>
   [CompilerGenerated]
   [DebuggerNonUserCode]
   [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
   internal class Resources
   {
      #region 

      // This is generated code.
      // Only update the property to return the right translated resource string.

      #endregion // 

      private static ResourceManager resourceMan;

      private static CultureInfo resourceCulture;

      internal Resources() { }

      /// <summary>
      ///    Returns the cached ResourceManager instance used by this class.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static ResourceManager ResourceManager
      {
         get
         {
            if (resourceMan == null)
            {
               resourceMan = new ResourceManager(
                  "Alrinor.Sprout.Data.Kml.Properties.Resources",
                  typeof(Resources).Assembly);
            }

            return resourceMan;
         }
      }

      /// <summary>
      ///    Overrides the current thread's CurrentUICulture property for all
      ///    resource lookups using this strongly typed resource class.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static CultureInfo Culture
      {
         get
         {
            return resourceCulture;
         }

         set
         {
            resourceCulture = value;
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Area
      {
         get
         {
            return ResourceManager.GetString("Area", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Areas
      {
         get
         {
            return ResourceManager.GetString("Areas", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Blocks
      {
         get
         {
            return ResourceManager.GetString("Category_Blocks", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Icons
      {
         get
         {
            return ResourceManager.GetString("Category_Icons", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Images
      {
         get
         {
            return ResourceManager.GetString("Category_Images", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Code
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Code", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_CoordinateSystem
      {
         get
         {
            return ResourceManager.GetString("Category_Name_CoordinateSystem", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Corrections
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Corrections", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Details
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Details", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Feature
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Feature", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_General
      {
         get
         {
            return ResourceManager.GetString("Category_Name_General", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Image
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Image", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_LocalPosition
      {
         get
         {
            return ResourceManager.GetString("Category_Name_LocalPosition", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_LocalPositionQuality
      {
         get
         {
            return ResourceManager.GetString("Category_Name_LocalPositionQuality", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Observation
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Observation", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_ObservationQuality
      {
         get
         {
            return ResourceManager.GetString("Category_Name_ObservationQuality", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Offset
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Offset", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Orientation
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Orientation", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Point
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Point", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_Station
      {
         get
         {
            return ResourceManager.GetString("Category_Name_Station", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_StationCoordinate
      {
         get
         {
            return ResourceManager.GetString("Category_Name_StationCoordinate", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Name_WGS84Position
      {
         get
         {
            return ResourceManager.GetString("Category_Name_WGS84Position", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Category_Surfaces
      {
         get
         {
            return ResourceManager.GetString("Category_Surfaces", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Document
      {
         get
         {
            return ResourceManager.GetString("Document", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string EmptyString
      {
         get
         {
            return ResourceManager.GetString("EmptyString", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_AntennaHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_AntennaHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Area2D
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Area2D", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Area3D
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Area3D", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_AreaId
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_AreaId", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_AtmosphericPPM
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_AtmosphericPPM", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Azimuth
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Azimuth", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Boundaries
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Boundaries", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Breaklines
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Breaklines", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ByCode
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ByCode", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ByLayer
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ByLayer", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Camera
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Camera", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Code
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Code", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Code_Description
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Code_Description", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_CodeGroup
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_CodeGroup", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Color
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Color", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Creator
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Creator", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_CscsModel
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_CscsModel", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_DateTime
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_DateTime", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_DeltaX
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_DeltaX", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_DeltaY
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_DeltaY", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_DeltaZ
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_DeltaZ", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Description
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Description", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Easting
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Easting", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_EllHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_EllHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Ellipsoid
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Ellipsoid", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ExclusionAreas
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ExclusionAreas", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Format
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Format", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_FromStationId
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_FromStationId", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_GeoidModel
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_GeoidModel", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_GeoidSeparation
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_GeoidSeparation", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_GeometricPPM
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_GeometricPPM", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_GNSSObservations
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_GNSSObservations", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_GnssType
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_GnssType", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_HeightDifference
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_HeightDifference", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_HorizontalDistance
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_HorizontalDistance", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_HzRaw
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_HzRaw", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Image
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Image", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Imported
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Imported", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_InstrumentHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_InstrumentHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_InstrumentType
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_InstrumentType", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Layer
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Layer", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Length
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Length", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Length2D
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Length2D", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_LineColor
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_LineColor", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_LineId
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_LineId", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_LineWidth
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_LineWidth", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Location
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Location", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_MaxHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_MaxHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Method
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Method", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_MinHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_MinHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Name
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Name", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Nodes
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Nodes", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_NoOfTriangles
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_NoOfTriangles", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Northing
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Northing", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_OffsetCross
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_OffsetCross", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_OffsetHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_OffsetHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_OffsetLength
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_OffsetLength", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_OrientationCorrection
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_OrientationCorrection", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_OrthoHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_OrthoHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Perimeter2D
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Perimeter2D", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Perimeter3D
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Perimeter3D", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_PointId
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_PointId", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_PointRole
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_PointRole", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Points
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Points", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_PositionSource
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_PositionSource", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Projection
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Projection", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ProjectionType
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ProjectionType", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ResidualDistribution
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ResidualDistribution", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ScanPoints
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ScanPoints", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_sdEasting
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_sdEasting", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_sdHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_sdHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_sdNorthing
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_sdNorthing", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_SdX
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_SdX", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_SdY
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_SdY", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_SdZ
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_SdZ", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_ShadingColor
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_ShadingColor", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Shape
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Shape", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_SlopeDistance
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_SlopeDistance", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_SurfaceId
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_SurfaceId", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TargetConstant
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TargetConstant", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TargetHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TargetHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TargetType
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TargetType", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TPSObservations
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TPSObservations", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Transformation
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Transformation", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TransformationType
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TransformationType", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_TriangleEdges
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_TriangleEdges", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_Version
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_Version", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_VerticalAngle
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_VerticalAngle", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_WGS84EllHeight
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_WGS84EllHeight", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_WGS84Latitude
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_WGS84Latitude", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string ExtendedData_Name_WGS84Longitude
      {
         get
         {
            return ResourceManager.GetString("ExtendedData_Name_WGS84Longitude", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_GNSSTracks
      {
         get
         {
            return ResourceManager.GetString("Folder_GNSSTracks", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_Library
      {
         get
         {
            return ResourceManager.GetString("Folder_Library", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_Lines_Areas
      {
         get
         {
            return ResourceManager.GetString("Folder_Lines_Areas", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_Points
      {
         get
         {
            return ResourceManager.GetString("Folder_Points", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_PostProcessedGNSSbaselines
      {
         get
         {
            return ResourceManager.GetString("Folder_PostProcessedGNSSbaselines", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_Source
      {
         get
         {
            return ResourceManager.GetString("Folder_Source", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Folder_Surfaces
      {
         get
         {
            return ResourceManager.GetString("Folder_Surfaces", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string GNSSTrack
      {
         get
         {
            return ResourceManager.GetString("GNSSTrack", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Infinity_Syncronize_View
      {
         get
         {
            return ResourceManager.GetString("Infinity_Syncronize_View", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Line
      {
         get
         {
            return ResourceManager.GetString("Line", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Lines
      {
         get
         {
            return ResourceManager.GetString("Lines", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string NoCode
      {
         get
         {
            return ResourceManager.GetString("NoCode", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string None
      {
         get
         {
            return ResourceManager.GetString("None", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Prefix_ListStyle
      {
         get
         {
            return ResourceManager.GetString("Prefix_ListStyle", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string SupportedFileTypeExportKml
      {
         get
         {
            return ResourceManager.GetString("SupportedFileTypeExportKml", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string SupportedFileTypeExportKmz
      {
         get
         {
            return ResourceManager.GetString("SupportedFileTypeExportKmz", resourceCulture);
         }
      }

      /// <summary>
      ///    Looks up a localized string.
      /// </summary>
      internal static string Surface
      {
         get
         {
            return ResourceManager.GetString("Surface", resourceCulture);
         }
      }
   }
}
