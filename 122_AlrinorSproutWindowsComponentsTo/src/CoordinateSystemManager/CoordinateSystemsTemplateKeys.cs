namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager { 
    /// <summary>
    /// List of template keys of CoordinateSystemManagerTool
    /// </summary>
    internal class CoordinateSystemsTemplateKeys
    {
        /// <summary>
        /// The transverse mercator data template.
        /// </summary>
        public const string ProjectionTransverseMercatorDataTemplate = "CoordinateSystems_Projection_TransverseMercator_Template";

        /// <summary>
        /// The polar stereographic data template.
        /// </summary>
        public const string ProjectionPolarStereographicDataTemplate = "CoordinateSystems_Projection_PolarStereographic_Template";

        /// <summary>
        /// The transverse mercator srs data template.
        /// </summary>
        public const string ProjectionTransverseMercatorSrsDataTemplate = "CoordinateSystems_Projection_TransverseMercator_Srs_Template";

        /// <summary>
        /// The mercator data template.
        /// </summary>
        public const string ProjectionMercatorDataTemplate = "CoordinateSystems_Projection_Mercator_Template";

        /// <summary>
        /// The lambert2 data template.
        /// </summary>
        public const string ProjectionLambert2DataTemplate = "CoordinateSystems_Projection_Lambert2_Template";

        /// <summary>
        /// The lambert data template.
        /// </summary>
        public const string ProjectionLambertDataTemplate = "CoordinateSystems_Projection_Lambert_Template";

        /// <summary>
        /// The cassini soldner data template.
        /// </summary>
        public const string ProjectionCassiniSoldnerDataTemplate = "CoordinateSystems_Projection_CassiniSoldner_Template";

        /// <summary>
        /// The oblique mercator data template.
        /// </summary>
        public const string ProjectionObliqueMercatorDataTemplate = "CoordinateSystems_Projection_ObliqueMercator_Template";

        /// <summary>
        /// The double stereographic data template.
        /// </summary>
        public const string ProjectionDoubleStereographicDataTemplate = "CoordinateSystems_Projection_DoubleStereographic_Template";

        /// <summary>
        /// The rectified skewed orthometric data template.
        /// </summary>
        public const string ProjectionRectifiedSkewedOrthometricDataTemplate = "CoordinateSystems_Projection_RectifiedSkewedOrthometric_Template";

        /// <summary>
        /// The utm data template.
        /// </summary>
        public const string ProjectionUtmDataTemplate = "CoordinateSystems_Projection_Utm_Template";

        /// <summary>
        /// The customized data template.
        /// </summary>
        public const string ProjectionCustomizedDataTemplate = "CoordinateSystems_Projection_Customized_Template";

        /// <summary>
        /// The one step data template.
        /// </summary>
        public const string TransformationOneStepDataTemplate = "CoordinateSystems_Transformation_OneStep_Template";

        /// <summary>
        /// The two step data template.
        /// </summary>
        public const string TransformationTwoStepDataTemplate = "CoordinateSystems_Transformation_TwoStep_Template";

        /// <summary>
        /// The affine collocation 3 d data template.
        /// </summary>
        public const string TransformationAffineCollocation3DDataTemplate = "CoordinateSystems_Transformation_AffineCollocation3D_Template";

        /// <summary>
        /// The approx 1 d data template.
        /// </summary>
        public const string TransformationApprox1DDataTemplate = "CoordinateSystems_Transformation_Approx1D_Template";

        /// <summary>
        /// The helmert 3 d data template.
        /// </summary>
        public const string TransformationHelmert3DDataTemplate = "CoordinateSystems_Transformation_Helmert3D_Template";

        /// <summary>
        /// The helmert 2 d data template.
        /// </summary>
        public const string TransformationHelmert2DDataTemplate = "CoordinateSystems_Transformation_Helmert2D_Template";

        /// <summary>
        /// The affine 2 d data template.
        /// </summary>
        public const string TransformationAffine2DDataTemplate = "CoordinateSystems_Transformation_Affine2D_Template";

        /// <summary>
        /// The coordinate system data template.
        /// </summary>
        public const string CoordinateSystemDataTemplate = "CoordinateSystems_CoordinateSystem_Template";

        /// <summary>
        /// The Csc's model data template.
        /// </summary>
        public const string CscsModelDataTemplate = "CoordinateSystems_CscsModel_Template";

        /// <summary>
        /// The geoid model data template.
        /// </summary>
        public const string GeoidModelDataTemplate = "CoordinateSystems_GeoidModel_Template";

        /// <summary>
        /// The ellipsoid data template.
        /// </summary>
        public const string EllipsoidDataTemplate = "CoordinateSystems_Ellipsoid_Template";
    }
}
