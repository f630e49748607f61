namespace Alrinor.Sprout.Dom.Tps.Applications
{
   using System;
   using System.Collections.Generic;
   using System.Linq.Expressions;
   using System.CodeDom.Compiler;
   using Alrinor.Sprout.Geometry;
   using Alrinor.Sprout.Geometry.Contracts;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Model.Constraints;
   using Alrinor.Sprout.Model.Measures;
   using Alrinor.Sprout.Utility;

   #region Class: TPSSetupApplicationMetadata

   [Serializable]
   [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed partial class TPSSetupApplicationMetadata : MetadataObject
   {
      #region Static Fields

      private static readonly Lazy<IDictionary<System.String, IPropertyMetadata>> properties = new Lazy<IDictionary<System.String, IPropertyMetadata>>(TPSSetupApplicationMetadata.CreateProperties);

      #endregion

      #region Static Fields

      private static readonly EqualsBuilder<ITPSSetupApplication> equalsBuilder = new EqualsBuilder<ITPSSetupApplication>()
                        .AreEqualObjectsOrValueEqual(m => m.SetupMethod)
                        .AreEqualObjectsOrValueEqual(m => m.UserEnteredAzimuth)
                        .AreEqualObjectsOrValueEqual(m => m.SdEasting)
                        .AreEqualObjectsOrValueEqual(m => m.SdNorthing)
                        .AreEqualObjectsOrValueEqual(m => m.SdHeight)
                        .AreEqualObjectsOrValueEqual(m => m.SdHorizontalAngle)
                        .AreEqualObjectsOrValueEqual(m => m.Scale)
                        .AreEqualObjectsOrValueEqual(m => m.FreeStationSolutionKind)
                        .AreEqualObjectsOrValueEqual(m => m.FreeStationHeightWeightingKind)
                        .AreEqualObjectsOrValueEqual(m => m.SetupCalculationOptions)
                        .AreSequenceEqual(m => m.SetupObservations)
                        .AreEqualObjectsOrValueEqual(m => m.TransformationParam);

      #endregion

      #region Class: TPSSetupApplicationMetadata

      #region Method: GetMinimumSourceDimension

      public static DimensionKind GetMinimumSourceDimension(TPSSetupMethod tpsSetupMethod)
      {
         switch (tpsSetupMethod)
         {
            case TPSSetupMethod.SetOrientation: return DimensionKind.XY;
            case TPSSetupMethod.KnownBacksight: return DimensionKind.XY;
            case TPSSetupMethod.Resection: return DimensionKind.Undefined;
            case TPSSetupMethod.ResectionHelmert: return DimensionKind.Undefined;
            case TPSSetupMethod.MultipleBacksights: return DimensionKind.XY;
            case TPSSetupMethod.HeightTransfer: return DimensionKind.Z;
         }

         return DimensionKind.Undefined;
      }

      #endregion

      #region Method: GetMinimumTargetDimension

      public static DimensionKind GetMinimumTargetDimension(TPSSetupMethod tpsSetupMethod)
      {
         switch (tpsSetupMethod)
         {
            case TPSSetupMethod.SetOrientation: return DimensionKind.XY;
            case TPSSetupMethod.KnownBacksight: return DimensionKind.XY;
            case TPSSetupMethod.Resection: return DimensionKind.Z;
            case TPSSetupMethod.ResectionHelmert: return DimensionKind.Z;
            case TPSSetupMethod.MultipleBacksights: return DimensionKind.Z;
            case TPSSetupMethod.HeightTransfer: return DimensionKind.Z;
            case TPSSetupMethod.LocalResection: return DimensionKind.XYZ;
            case TPSSetupMethod.OrientToObject: return DimensionKind.XYZ;
         }

         return DimensionKind.Undefined;
      }

      #endregion

      #endregion

      #region Class: MetadataObject

      #region Instance Properties

      public override IDictionary<String, IPropertyMetadata> Properties
      {
         get { return TPSSetupApplicationMetadata.properties.Value; }
      }

      #endregion

      #endregion

      #region Class: MetadataObject

      #region Instance Properties

      public override Type DomType
      {
         get { return typeof (TPSSetupApplication); }
      }

      public override Type InterfaceType
      {
         get { return typeof (ITPSSetupApplication); }
      }

      #endregion

      #endregion

      #region Class: TPSSetupApplicationMetadata

      #region Methods

      #region Method: AreEqual

      public static Boolean AreEqual(ITPSSetupApplication a, ITPSSetupApplication b)
      {
         if (TPSSetupApplicationMetadata.equalsBuilder.AreInterfaceEqual(a, b))
         {
            return ApplicationMetadata.AreEqual(a, b);
         }

         return false;
      }

      #endregion

      #region Method: AreInterfaceEqual

      public override Boolean AreInterfaceEqual(Object a, Object b)
      {
         return TPSSetupApplicationMetadata.AreEqual(a as ITPSSetupApplication, b as ITPSSetupApplication);
      }

      #endregion

      #endregion

      #endregion

      #region Class: MetadataObject

      #region Static Methods

      #region Method: CreateProperties

      private static Dictionary<System.String, IPropertyMetadata> CreateProperties()
      {
         var properties = new Dictionary<System.String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof (IApplication)));
         properties.Add(s_tpsSetupMethod, new PropertyMetadata<ITPSSetupApplication, TPSSetupMethod>(s_tpsSetupMethod, measure: null, checkedConstraints: CheckedConstraints<TPSSetupMethod>.Empty, enforcedConstraints: EnforcedConstraints<TPSSetupMethod>.Empty));
         properties.Add(s_hiHorz, new PropertyMetadata<ITPSSetupApplication, Double>(s_hiHorz, new Azimuth(), CheckedConstraints<Double>.Empty, new EnforcedConstraints<Double>(new DoubleWrapConstraint(0.0, 2.0 * Math.PI))));
         properties.Add(s_hrHorz, new PropertyMetadata<ITPSSetupApplication, Double>(s_hrHorz, new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty));
         properties.Add(s_hrVert, new PropertyMetadata<ITPSSetupApplication, Double>(s_hrVert, new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty));
         properties.Add(s_horzToleranceTpsSetup, new PropertyMetadata<ITPSSetupApplication, Double>(s_horzToleranceTpsSetup, new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty));
         properties.Add(s_vertToleranceTpsSetup, new PropertyMetadata<ITPSSetupApplication, Double>(s_vertToleranceTpsSetup, new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty));
         properties[s_vAngleCollimationError] = new PropertyMetadata<ITPSSetupApplication, Double>(s_vAngleCollimationError, new Angle(true), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty);
         properties.Add(s_tpsSetupScaleFactor, new PropertyMetadata<ITPSSetupApplication, Double>(s_tpsSetupScaleFactor, new Scale(), new CheckedConstraints<Double>(new PositiveConstraint<Double>()), EnforcedConstraints<Double>.Empty));
         properties.Add(s_tpsSetupSolutionKind, new PropertyMetadata<ITPSSetupApplication, FreeStationSolutionKind>(s_tpsSetupSolutionKind, measure: null, checkedConstraints: CheckedConstraints<FreeStationSolutionKind>.Empty, enforcedConstraints: EnforcedConstraints<FreeStationSolutionKind>.Empty));
         properties.Add(s_tpsSetupHeightWeighting, new PropertyMetadata<ITPSSetupApplication, FreeStationHeightWeightingKind>(s_tpsSetupHeightWeighting, measure: null, checkedConstraints: CheckedConstraints<FreeStationHeightWeightingKind>.Empty, enforcedConstraints: EnforcedConstraints<FreeStationHeightWeightingKind>.Empty));
         properties.Add(s_calculationOptions, new PropertyMetadata<ITPSSetupApplication, SetupCalculationOptions>(s_calculationOptions, measure: null, checkedConstraints: CheckedConstraints<SetupCalculationOptions>.Empty, enforcedConstraints: EnforcedConstraints<SetupCalculationOptions>.Empty));
         properties.Add(s_tpsSetupObservations, new PropertyMetadata<ITPSSetupApplication, List<ITPSSetupObservation>>(s_tpsSetupObservations, measure: null, checkedConstraints: CheckedConstraints<List<ITPSSetupObservation>>.Empty, enforcedConstraints: EnforcedConstraints<List<ITPSSetupObservation>>.Empty));
         properties.Add(s_stationTransformationParam, new PropertyMetadata<ITPSSetupApplication, Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam>(s_stationTransformationParam, measure: null, checkedConstraints: CheckedConstraints<Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam>.Empty, enforcedConstraints: EnforcedConstraints<Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam>.Empty));
         return properties;
      }

      #endregion

      #endregion

      #endregion
   }

   #endregion
}
